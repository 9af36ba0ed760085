// Stand-in for libmpv's JSON helper, an outside library that no registry serves: the calls that
// the program makes, handed on to Newtonsoft.Json.
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace libmpv.Json
{
    public static class JsonSerializer
    {
        /// <summary>
        /// Writes value as JSON into stream and leaves the stream open for its owner to dispose.
        /// </summary>
        public static void SerializeObject(Stream stream, object value)
        {
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false), 4096, true))
            {
                Newtonsoft.Json.JsonSerializer.CreateDefault().Serialize(writer, value);
            }
        }

        public static T DeserializeObject<T>(Stream stream)
        {
            using (var reader = new JsonTextReader(new StreamReader(stream, Encoding.UTF8, true, 4096, true)))
            {
                // Like the string form, text after the value is an error.
                var serializer = Newtonsoft.Json.JsonSerializer.CreateDefault();
                serializer.CheckAdditionalContent = true;
                return serializer.Deserialize<T>(reader);
            }
        }

        public static T DeserializeObject<T>(string text)
        {
            return JsonConvert.DeserializeObject<T>(text);
        }
    }
}
