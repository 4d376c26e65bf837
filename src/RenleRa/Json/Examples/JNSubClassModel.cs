/*
 * Extends JNSimpleObjectModel with one extra string property.
 */
namespace RenleRa.Json.Examples
{
    public class JNSubClassModel : JNSimpleObjectModel
    {
		public string SubClassStringValue { get; set; }
    }  
}
