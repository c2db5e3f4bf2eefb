using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Makes sure <see cref="PropertyDataType"/> gets serialized as a string.
/// </summary>
internal class PropertyDataTypeJsonConverter : JsonConverter<PropertyDataType>
{
    public override PropertyDataType Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        var stringValue = reader.GetString();
        // A JSON null reads as the default value, matching Write, which emits null for the
        // default.
        return stringValue is null ? default : (PropertyDataType)stringValue;
    }

    public override void Write(Utf8JsonWriter writer, PropertyDataType value,
        JsonSerializerOptions options)
    {
        // The default value is written as JSON null rather than a string, so it reads back as the
        // default.
        if(value == default(PropertyDataType))
        {
            // Writing a null value instead of an empty string in case we need to distinguish
            writer.WriteNullValue();
            return;
        }

        writer.WriteStringValue(value.ToString());
    }
}
