/*
 * Serializes a JNSimpleObjectModel to a JSON string with Json.NET, deserializes it into a new
 * instance, and logs the list count, which is 4 for the ints set here.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace RenleRa.Json.Examples
{
    public class JNSimpleObjectSample
    {
        public void Sample()
        {
            var simpleClass = new JNSimpleObjectModel
                {
                    IntValue = 5,
                    FloatValue = 4.98f,
                    StringValue = "Simple Object",
                    IntList = new System.Collections.Generic.List<int>(new int[] {4,7,25,34}),
                    ObjectType = JNObjectType.BaseClass
                };

            string json = JsonConvert.SerializeObject(simpleClass);

			JNSimpleObjectModel newObject = JsonConvert.DeserializeObject<JNSimpleObjectModel>(json);
			Debug.Log(newObject.IntList.Count);
        }
    }
}
