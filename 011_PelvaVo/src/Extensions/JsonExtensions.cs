/*
 * Converts any object to JSON and back with System.Text.Json, including public fields as well as
 * properties. Compact output reuses one shared options instance, while indented output builds
 * fresh options on each call.
 */
using System.Text.Json;

namespace PelvaVo.Extensions
{
    public static class JsonExtensions
    {
        public static string ToJson<T>(this T obj, bool indented = false) =>
            JsonSerializer.Serialize(obj, indented ? new JsonSerializerOptions
            {
                WriteIndented = true,
                IncludeFields = true
            } : _options);

        private static JsonSerializerOptions _options =
            new JsonSerializerOptions { WriteIndented = false, IncludeFields = true };

        public static T? FromJson<T>(this string json)
        {
            try
            {
                // Any failure, including malformed JSON, yields default (null for reference types)
                // instead of an exception.
                return JsonSerializer.Deserialize<T>(json, _options);
            }
            catch (Exception)
            {
                return default;
            }
        }
    }
}
