/*
 * Turns an object of type T into an XML string and back with XmlSerializer. Deserialize throws
 * InvalidOperationException when the XML does not fit T.
 */
using System.IO;
using System.Xml.Serialization;

namespace Telnolia.AutoPack.Lib
{
    public static class XmlHelper
    {
        public static string Serializer<T>(T obj)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public static T Deserialize<T>(string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
