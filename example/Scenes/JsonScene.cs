// Scene "json": the in-app code's table and dictionary for the MiniJSON helpers; the RenleRa
// samples and the decoders run by `call`.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class JsonScene
{
	public static void Build () {
		InAppJson json = Scenes.Add<InAppJson> ("InAppJson");
		json.table["gold"] = 25;
		json.dictionary["status"] = "purchased";
	}
}

// Stands in for the in-app code that would hand MiniJsonExtensions a table and a dictionary
// (missing from the program).
public class InAppJson : MonoBehaviour
{
	public Hashtable table = new Hashtable ();
	public Dictionary<string, string> dictionary = new Dictionary<string, string> ();

	public string TableJson () { return table.toJson (); }
	public string DictionaryJson () { return dictionary.toJson (); }
}
