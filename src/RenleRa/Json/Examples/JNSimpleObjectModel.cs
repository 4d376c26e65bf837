/*
 * Property bag used by the JSON and BSON samples: scalar values, an int list and a JNObjectType.
 */
using System.Collections.Generic;

namespace RenleRa.Json.Examples
{
    public class JNSimpleObjectModel
	{
		public int IntValue { get; set; }
		public float FloatValue { get; set; }
		public string StringValue { get; set; }
		public List<int> IntList { get; set; }
		public JNObjectType ObjectType { get; set; }
	}
}
