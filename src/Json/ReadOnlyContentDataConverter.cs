/*
 * Serializes any IContentData as a JSON object of its properties, while reading throws
 * NotSupportedException. WriteCore is internal so that the converter for writable ContentData can
 * produce the same output.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.Json;

internal class ReadOnlyContentDataConverter : JsonConverter<IContentData>
{
    public override bool CanConvert(Type typeToConvert)
        => typeToConvert.IsAssignableTo(typeof(IContentData));

    public override void Write(Utf8JsonWriter writer, IContentData value, JsonSerializerOptions options)
        => WriteCore(writer, value, options);

    public override IContentItem Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        => throw new NotSupportedException();

    /// <summary>
    /// Properties are written in the order Properties enumerates them. Null becomes JSON null, and
    /// other values are serialized by their runtime type, so nested content data passes back
    /// through the converters registered in the options.
    /// </summary>
    internal static void WriteCore(Utf8JsonWriter writer, IContentData value, JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        foreach (var (name, propertyValue) in value.Properties)
        {
            writer.WritePropertyName(name);

            switch (propertyValue)
            {
                case null:
                    writer.WriteNullValue();
                    break;
                default:
                    JsonSerializer.Serialize(writer, propertyValue, propertyValue.GetType(), options);
                    break;
            }
        }

        writer.WriteEndObject();
    }
}
