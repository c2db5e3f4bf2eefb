using System.Text.Json;
using System.Text.Json.Serialization;
using Dalnonix.Cms.Json;
using Dalnonix.Cms.Preview1.Content.Models;
using Dalnonix.Cms.Preview1.Json; 

namespace Dalnonix.Cms.Preview1.Content.Models.Json;

/// <summary>
/// Extension methods for configuring the serialization of Dalnonix CMS models, RTE and Blocks
/// </summary>
public static class JsonSerializerOptionsExtensions
{
    /// <summary>
    /// Configure the JSON options to be used when serializing or deserializing Dalnonix CMS models
    /// </summary>
    /// <param name="options">The options to configure.</param>
    /// <param name="contentTypeResolver">The resolver used to determine the content types of content items.</param>
    public static void ConfigureForContentModels(this JsonSerializerOptions options, IContentTypeResolver contentTypeResolver)
    {
        // Null properties are omitted and names are camelCase on write but matched
        // case-insensitively on read.
        options.DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull;
        options.PropertyNamingPolicy = JsonNamingPolicy.CamelCase;
        options.PropertyNameCaseInsensitive = true;
        // TryAdd keeps a converter the caller has already registered, so calling this twice does
        // not duplicate entries.
        options.Converters.TryAdd(new JsonStringEnumConverter(JsonNamingPolicy.CamelCase, allowIntegerValues: true));

        // Content List items with discriminator is placed first to ensure it is used wherever it applies
        options.Converters.TryAdd(new ContentItemListConverterFactory(new ContentItemConverter(contentTypeResolver)));

        // Order matters: System.Text.Json uses the first converter that can handle a type, so the
        // list factory must stay ahead of the item factory.
        options.Converters.TryAdd(new PagedEnumerableConverterFactory());
        options.Converters.TryAdd(new IntConverter());
        options.Converters.TryAdd(new DoubleConverter());

        options.Converters.TryAdd(new ContentItemConverterFactory(contentTypeResolver));
        options.Converters.TryAdd(new WritableContentDataConverter());
        options.Converters.TryAdd(new ReadOnlyContentDataConverter());

        options.Converters.TryAdd(new EnumerationsSettingsConverterFactory());
        options.Converters.TryAdd(new ContentReferenceUriConverter());

    }
}
