/*
 * Adapts ContentItemConverter to the concrete ContentItem type for the factory. Writing delegates
 * directly to the inner converter.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.Json;

internal class WritableContentItemConverter : JsonConverter<ContentItem>
{
    private readonly ContentItemConverter _contentItemConverter;

    public WritableContentItemConverter(ContentItemConverter contentItemConverter)
    {
        _contentItemConverter = contentItemConverter;
    }

    /// <summary>
    /// An inner result that is already a ContentItem is returned unchanged. Any other item is
    /// converted with AsWritable, and null is passed through.
    /// </summary>
    public override ContentItem? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        => _contentItemConverter.Read(ref reader, typeToConvert, options) switch
        {
            ContentItem writableContentItem => writableContentItem,
            { } contentItem => contentItem.AsWritable(),
            null => null,
        };

    public override void Write(Utf8JsonWriter writer, ContentItem value, JsonSerializerOptions options)
        => _contentItemConverter.Write(writer, value, options);
}
