/*
 * Deserializes an XML string into T by encoding it as UTF-8 into a memory stream and running a new
 * XmlSerializer for T over it.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace ContractOne.DI.Helpers.XmlHelpers
{
    public static class XmlFileHeper
    {
        public static T GetObject<T>(this string xml)
        {
            var stream = new MemoryStream(Encoding.UTF8.GetBytes(xml));
            stream.Seek(0, SeekOrigin.Begin);

            var serializer = new XmlSerializer(typeof(T));
            return (T)serializer.Deserialize(stream);
        }
    }
}
