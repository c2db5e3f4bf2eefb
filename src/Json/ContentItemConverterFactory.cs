/*
 * Chooses the converter for any type implementing IContentItem. Types assignable to ContentItem
 * get a WritableContentItemConverter wrapped around a ContentItemConverter, and every other type
 * gets a plain ContentItemConverter. Both use the resolver given at construction.
 */
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.Json;

internal class ContentItemConverterFactory : JsonConverterFactory
{
    private readonly IContentTypeResolver _contentTypeResolver;

    public ContentItemConverterFactory(IContentTypeResolver contentTypeResolver)
    {
        _contentTypeResolver = contentTypeResolver;
    }

    public override bool CanConvert(Type typeToConvert)
        => typeToConvert.IsAssignableTo(typeof(IContentItem));

    public override JsonConverter? CreateConverter(Type typeToConvert, System.Text.Json.JsonSerializerOptions options)
    {
        if (!typeof(ContentItem).IsAssignableFrom(typeToConvert))
        {
            return new ContentItemConverter(_contentTypeResolver);
        }

        return new WritableContentItemConverter(new ContentItemConverter(_contentTypeResolver));
    }
}
