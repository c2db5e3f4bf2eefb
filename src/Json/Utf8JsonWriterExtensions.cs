/*
 * Write a property only when it has a value: a string is skipped when null, or also when empty
 * through WriteStringValueIfNotNullOrEmpty, and a date is skipped when it has no value. Keys are
 * written exactly as given.
 */
using System.Text.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.Json;

static partial class Utf8JsonWriterExtensions
{
    public static void WriteStringValueIfNotNullOrEmpty(this Utf8JsonWriter utf8JsonWriter, string key, string? value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return;
        }

        utf8JsonWriter.WritePrimitivePropertyIfNotNull(key, value);
    }

    public static void WriteDatePropertyIfNotNull(this Utf8JsonWriter utf8JsonWriter, string key, DateTimeOffset? value, JsonSerializerOptions options)
    {
        if (value.HasValue)
        {
            utf8JsonWriter.WritePropertyName(key);
            // Serialized through options so any DateTimeOffset converter registered there applies.
            JsonSerializer.Serialize(utf8JsonWriter, value, options);
        }
    }

    /// <summary>
    /// Nothing is written for a null value; an empty string is written as it is.
    /// </summary>
    public static void WritePrimitivePropertyIfNotNull(this Utf8JsonWriter utf8JsonWriter, string key, string? value)
    {
        if (value is not null)
        {
            utf8JsonWriter.WriteString(key, value);
        }
    }
}
