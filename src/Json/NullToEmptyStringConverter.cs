using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.Json;

/// <summary>
/// HandleNull makes the serializer pass JSON null and null strings to this converter instead of
/// handling them itself.
/// </summary>
internal class NullToEmptyStringConverter : JsonConverter<string>
{
    /// <inheritdoc/>
    public override bool HandleNull
    {
        get
        {
            return true;
        }
    }

    /// <inheritdoc/>
    public override void Write(Utf8JsonWriter writer, string? value, JsonSerializerOptions options)
    {
        // The property name is already written when a converter is called, so a value is always
        // written: Read turns a JSON null back into "". A null string is written as "" only when
        // nothing is ignored, and as null otherwise.
        if (value == null )
        {
            if (options.DefaultIgnoreCondition == JsonIgnoreCondition.Never)
            {
                // If the value is null, write an empty string
                writer.WriteStringValue("");
            }
            else
            {
                writer.WriteNullValue();
            }
        }
        else if (value.Length == 0)
        {
            // An empty string is written as null under Always or WhenWritingDefault and as ""
            // otherwise.
            if (options.DefaultIgnoreCondition == JsonIgnoreCondition.Always
                || options.DefaultIgnoreCondition == JsonIgnoreCondition.WhenWritingDefault)
            {
                writer.WriteNullValue();
            }
            else
            {
                // If the value is empty, write an empty string
                writer.WriteStringValue("");
            }
        }
        else
        {
            writer.WriteStringValue(value);
        }
    }

    /// <inheritdoc/>
    public override string Read(
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options)
    {
        // Reading never returns null: JSON null becomes "", and any non-string token throws.
        return reader.TokenType switch
        {
            JsonTokenType.String => reader.GetString() ?? "",
            JsonTokenType.Null => "",
            _ => throw new JsonException("The JSON value could not be converted to a string.")
        };
    }
}
