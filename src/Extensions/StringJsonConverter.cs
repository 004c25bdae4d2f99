/*
 * A System.Text.Json converter that lets a string property read JSON strings, numbers and booleans
 * as text, while writing strings back as ordinary JSON strings.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace DRADANOR.LibDomain.Extensions
{
    public class StringJsonConverter : JsonConverter<string>
    {
        public override bool CanConvert(Type objectType)
        {
            return typeof(string).IsAssignableFrom(objectType);
        }

        public override string Read(ref Utf8JsonReader reader, Type type, JsonSerializerOptions options)
        {
            // ParseValue consumes the whole current value, including any nested object or array,
            // so the reader is left past it. Disposing the document releases its pooled buffers.
            using (var jsonDoc = JsonDocument.ParseValue(ref reader))
            {
                var root = jsonDoc.RootElement;
                // Numbers keep their JSON text, so 1.5 stays "1.5"; objects, arrays and null give
                // null.
                string json = root.ValueKind switch
                {
                    JsonValueKind.String => root.GetString(),
                    JsonValueKind.Number => root.GetRawText(),
                    JsonValueKind.True => "true",
                    JsonValueKind.False => "false",
                    _ => null
                };

                return json;
            }
        }

        public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options)
        {
            // The string is written as a JSON string: abc becomes "abc".
            writer.WriteStringValue(value);
        }
    }
}
