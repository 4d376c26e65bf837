/// <summary>
/// Data object whose constructor fills its read-only Name, Age and Url properties with fixed
/// values.
/// </summary>
public class Obdenix
{
	public Obdenix()
	{ 
		Name = "Sample Author";
		Age = 34;
		Url = "http://www.sample-author.example";
	}
 
	public string Name { get; private set; }
	public int Age { get; private set; }
	public string Url { get; private set; }
}
