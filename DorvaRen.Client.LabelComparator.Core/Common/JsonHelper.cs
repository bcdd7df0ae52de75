using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace DorvaRen.Common.Utility.Json
{
    /// <summary>
    /// Reads JSON with the framework's data-contract serializer.
    /// </summary>
    public static class JsonHelper
    {
        /// <summary>
        /// Builds a T from JSON text. Members missing from the text keep the values the
        /// serializer gives them (data-contract types are created without running a constructor).
        /// </summary>
        public static T Deserialize<T>(string json)
        {
            var serializer = new DataContractJsonSerializer(typeof(T));
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                return (T)serializer.ReadObject(stream);
            }
        }

        /// <summary>
        /// Builds a T from the JSON file at path (UTF-8, a byte order mark is allowed).
        /// </summary>
        public static T DeserializeFile<T>(string path)
        {
            return Deserialize<T>(File.ReadAllText(path, Encoding.UTF8));
        }
    }
}
