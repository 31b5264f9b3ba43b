using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Calbelia.Harmony.Web.Driver.Builder.Helper
{
    /// <summary>
    /// Utility class provides serialize and deserialize methods
    /// </summary>
    public static class HarmonyXmlSerializer
    {
        /// <summary>
        /// Deserializes the specified source XML.
        /// </summary>
        /// <param name="sourceXml">The source XML.</param>
        /// <param name="type">The type.</param>
        /// <returns></returns>
        public static object Deserialize(string sourceXml, Type type)
        {
            // The XML text is read back as UTF-8 bytes.
            using (MemoryStream strm = new MemoryStream(Encoding.UTF8.GetBytes(sourceXml)))
            {
                XmlSerializer deserizlizer = new XmlSerializer(type);
                return deserizlizer.Deserialize(strm);
            }
        }

        /// <summary>
        /// Serializes the specified source object.
        /// </summary>
        /// <param name="sourceObject">The source object.</param>
        /// <returns></returns>
        public static string Serialize<T>(T sourceObject)
        {
            // The stream is rewound before reading, otherwise ReadToEnd would return an empty
            // string. It is decoded as UTF-8, which is XmlSerializer's default encoding for stream
            // output.
            using (MemoryStream strm = new MemoryStream())
            {
                XmlSerializer serizlizer = new XmlSerializer(typeof(T));
                serizlizer.Serialize(strm, sourceObject);
                strm.Seek(0, SeekOrigin.Begin);
                StreamReader reader = new StreamReader(strm, Encoding.UTF8);
                return reader.ReadToEnd();
            }
        }
    }
}
