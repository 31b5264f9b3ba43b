/*
 * Converts between JSON text and objects with DataContractJsonSerializer, using UTF-8 in both
 * directions. StripResultProperty reduces a wrapper object with one property to that property's
 * value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace Calbelia.Harmony.Web.Data.Access.Utils
{
    public class JSONParser
    {
        public static T JsonToType<T>(string json) where T : class
        {
            var ms = new MemoryStream(Encoding.UTF8.GetBytes(json));
            var serializer = new DataContractJsonSerializer(typeof(T));

            // The "as" cast gives null, not an exception, when the read object is not a T.
            return serializer.ReadObject(ms) as T;
        }

        public static string StripResultProperty(string json)
        {
            // Cuts at the first colon and drops the last character. For example, {"d":{"a":1}}
            // becomes {"a":1}}, then {"a":1}.
            var resultIndex = json.IndexOf(":", StringComparison.OrdinalIgnoreCase);
            json = json.Substring(resultIndex + 1);
            json = json.Substring(0, json.Length - 1);

            return json;
        }

        public static string ObjectToJson(object obj)
        {
            return ObjectToJson(obj, null);
        }

        public static string ObjectToJson(object obj, IList<System.Type> knownTypes)
        {
            var ms = new MemoryStream();
            // Objects are serialized by their runtime type; a null object is serialized as
            // System.Object.
            System.Type type = obj != null ? obj.GetType() : typeof(object);
            // A null knownTypes list selects the constructor without known types.
            DataContractJsonSerializer serializer = knownTypes == null ? new DataContractJsonSerializer(type) : new DataContractJsonSerializer(type, knownTypes);

            serializer.WriteObject(ms, obj);
            ms.Flush();
            // ToArray copies the whole written stream, whatever its current position.
            byte[] json = ms.ToArray();

            return Encoding.UTF8.GetString(json, 0, json.Length);
        }
    }
}
