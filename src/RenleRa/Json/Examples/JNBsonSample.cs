/*
 * Round-trips a JNSimpleObjectModel through BSON with Json.NET. It serializes the object into a
 * memory stream and logs the bytes as Base64, then reads the same bytes back and logs StringValue.
 */
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using UnityEngine;

namespace RenleRa.Json.Examples
{
    public class JNBsonSample
    {
        public void Sample()
        {
            var simpleClass = new JNSimpleObjectModel
            {
                IntValue = 5,
                FloatValue = 4.98f,
                StringValue = "Simple Object",
                IntList = new System.Collections.Generic.List<int>(new int[] {4, 7, 25, 34}),
                ObjectType = JNObjectType.BaseClass
            };

			byte[] bsonBytes = new byte[0];
            
            using (MemoryStream ms = new MemoryStream())
            {
                using (BsonWriter writer = new BsonWriter(ms))
                {
                    JsonSerializer serializer = new JsonSerializer();
                    serializer.Serialize(writer, simpleClass);
                }
				// The writer is disposed first, so all written bytes are in the stream.
				// MemoryStream.ToArray still works after the stream is closed.
				bsonBytes = ms.ToArray();
				string encodedBson = System.Convert.ToBase64String(bsonBytes);
				Debug.Log(encodedBson);
			}


			JNSimpleObjectModel deSerializedObject;
			using(MemoryStream ms = new MemoryStream(bsonBytes))
			using (BsonReader reader = new BsonReader(ms))
			{
				JsonSerializer serializer = new JsonSerializer();
				deSerializedObject = serializer.Deserialize<JNSimpleObjectModel>(reader);
			}

			// Deserialize can yield null, for example for empty input, so the log is guarded.
			if(deSerializedObject != null)
				Debug.Log(deSerializedObject.StringValue);
        }

    }
}
