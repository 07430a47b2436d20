/*
 * Extension methods that turn an object into an XML or JSON string in memory with the DataContract
 * serializers, and parse such strings back. They don't use the Newtonsoft settings of ApiClient,
 * so dates and member names may be written differently. Each pair round-trips only with itself.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;

namespace Ixdenix.Ccl.Http
{
    public static class InMemorySerializer
    {
        public static string ToXml<T>(this T obj)
        {
            // The serializer is built for the static type T, so passing a derived instance as a
            // base T throws unless that type is declared as known.
            var xmlSerializer = new DataContractSerializer(typeof(T));

            var sb = new StringBuilder();

            using (var writer = XmlWriter.Create(sb))
            {
                xmlSerializer.WriteObject(writer, obj);
                writer.Flush();

                return sb.ToString();
            }
        }

        public static T FromXml<T>(this string objString)
        {
            using (var strReader = new StringReader(objString))
            {
                var xmlSerializer = new DataContractSerializer(typeof(T));

                using (var reader = XmlReader.Create(strReader))
                {
                    return (T) xmlSerializer.ReadObject(reader);
                }
            }
        }

        public static string ToJson<T>(this T obj)
        {
            using (var memStream = new MemoryStream())
            {
                var serializer = new DataContractJsonSerializer(typeof(T));

                serializer.WriteObject(memStream, obj);

                // Rewinding is needed because writing leaves the position at the end, and
                // ReadToEnd would then return an empty string.
                memStream.Position = 0;

                using (var reader = new StreamReader(memStream, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        public static T FromJson<T>(this string str)
        {
            // The string is encoded as UTF-8 bytes because the JSON serializer reads from a
            // stream, not from text.
            using (var memStream = new MemoryStream(Encoding.UTF8.GetBytes(str)))
            {
                var serializer = new DataContractJsonSerializer(typeof(T));

                return (T) serializer.ReadObject(memStream);
            }
        }
    }
}
