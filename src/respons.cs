using System.Collections.Generic;

/// <summary>
/// A server reply as key/value text.
/// </summary>
public class respons {
	public Dictionary<string, string> Response;
}
