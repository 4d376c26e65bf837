// Stands in for the MiniJSON_InAPP helper: JSON text to Hashtable/ArrayList and back, with
// Json.NET doing the parsing and writing.
using System.Collections;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class MiniJSON_InAPP {
	public static string jsonEncode (object json) {
		return JsonConvert.SerializeObject (json);
	}

	// Objects become Hashtables, arrays ArrayLists, numbers doubles, date-like strings stay
	// strings; null on bad input, cut-off text included.
	public static object jsonDecode (string json) {
		try {
			using (JsonTextReader reader = new JsonTextReader (new StringReader (json)) { DateParseHandling = DateParseHandling.None })
				return convert (JToken.ReadFrom (reader));
		} catch (JsonException) {
			return null;
		}
	}

	static object convert (JToken token) {
		switch (token.Type) {
		case JTokenType.Object:
			Hashtable table = new Hashtable ();
			foreach (JProperty p in ((JObject)token).Properties ())
				table[p.Name] = convert (p.Value);
			return table;
		case JTokenType.Array:
			ArrayList list = new ArrayList ();
			foreach (JToken t in (JArray)token)
				list.Add (convert (t));
			return list;
		case JTokenType.Integer:
		case JTokenType.Float:
			return token.Value<double> ();
		case JTokenType.Null:
			return null;
		default:
			return ((JValue)token).Value;
		}
	}
}
