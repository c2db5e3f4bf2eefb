/*
 * Converts JSON numbers to int through a 64-bit read with a range check; a JSON null reads as 0,
 * any other token throws, and writing emits a plain number.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.Json;

/// <summary>
/// For example 3000000000 fits a long but fails as out of range, while 1.5 fails TryGetInt64 and is
/// reported as unconvertible.
/// </summary>
internal class IntConverter : JsonConverter<int>
{
    /// <inheritdoc/>
    public override void Write(Utf8JsonWriter writer, int value, JsonSerializerOptions options)
    {
        writer.WriteNumberValue(value);
    }

    /// <inheritdoc/>
    public override int Read(
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options) =>
        reader.TokenType switch
        {
            JsonTokenType.Number => reader.TryGetInt64(out var longValue)
                ? longValue <= int.MaxValue && longValue >= int.MinValue
                    ? (int)longValue
                    : throw new JsonException("The JSON value was out of range for an integer.")
                : throw new JsonException("The JSON value could not be converted to an integer."),
            JsonTokenType.Null => 0,
            _ => throw new JsonException("The JSON value could not be converted to an integer.")
        };
}
