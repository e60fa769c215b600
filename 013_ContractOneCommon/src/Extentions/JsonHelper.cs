/*
 * Serializes and deserializes JSON with one shared options instance: camelCase property names,
 * case-insensitive reading, and enums written and read as camelCase strings.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ContractOne.Common.Extentions
{
    public static class JsonHelper
    {
        /// <summary>
        /// Kept as one static instance because System.Text.Json caches type metadata per options
        /// instance.
        /// </summary>
        private static readonly JsonSerializerOptions CamelCaseOptions = new JsonSerializerOptions
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            PropertyNameCaseInsensitive = true,
            Converters = { new JsonStringEnumConverter(JsonNamingPolicy.CamelCase) }
        };

        public static T DeserializeCamelCase<T>(this string json)
        {
            return JsonSerializer.Deserialize<T>(json, CamelCaseOptions);
        }

        public static string SerializeCamelCase<T>(T obj)
        {
            return JsonSerializer.Serialize(obj, CamelCaseOptions);
        }
    }
}
