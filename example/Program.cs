/*
 * Walks the content model library end to end: it defines an article content type, builds a
 * serializer over an in-memory resolver that holds only that type, and round-trips the type and
 * then an item of it through JSON. It finishes by validating an item whose display name is too
 * long. The resolver gives the serializer content types by key, so only items whose contentType is
 * "article" can be read back here.
 */
using System.ComponentModel.DataAnnotations;
using Dalnonix.Cms.Preview1.Content.Models;
using Dalnonix.Cms.Preview1.Content.Models.Json;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

// A content type with a few property kinds.
var article = new ContentType("article", ContentBaseType.Page)
{
    DisplayName = "Article",
    Properties =
    {
        ["title"] = new StringProperty { Required = true, MaximumLength = 20 },
        ["rating"] = new IntegerProperty { Minimum = 1, Maximum = 5 },
        ["featured"] = new BooleanProperty(),
        ["tags"] = new StringListProperty(),
    },
};

// The resolver is the caller's part: a real client looks content types up on the server.
var resolver = new InMemoryResolver(article);
// The serializer is built once with the resolver and is reused for both the type and the item.
IContentSerializer serializer = new ContentSerializer(resolver);

var typeJson = serializer.Serialize(article);
Console.WriteLine($"Content type JSON: {typeJson}");
// Reading through the interface rebuilds each property from its JSON, and the printout names the
// runtime class of each property that was read back.
IContentType typeBack = serializer.Deserialize<IContentType>(typeJson);
Console.WriteLine($"Read back: {typeBack.Key} with {string.Join(", ", typeBack.Properties.Select(p => $"{p.Key} ({p.Value.GetType().Name})"))}");

// The item is built from the type object itself, so every value set below is checked against
// article's property definitions.
var item = new ContentItem(article, "6f1c2d3e4f5a4b6c8d9e0f1a2b3c4d5e", "en")
{
    DisplayName = "Hello",
    Properties =
    {
        ["title"] = "Hello world",
        ["rating"] = 4,
        ["featured"] = true,
        ["tags"] = new List<string> { "news", "tech" },
    },
};
// WriteIndented selects the serializer's indented copy of its options; without it the output is
// compact.
var itemJson = serializer.Serialize(item, new ContentSerializerOptions { WriteIndented = true });
Console.WriteLine($"Content item JSON:\n{itemJson}");
// Reading needs the resolver to find "article" from the item's contentType; an unknown key would
// throw KeyNotFoundException from InMemoryResolver.
var itemBack = serializer.Deserialize<ContentItem>(itemJson);
// The tags value is cast to IEnumerable<string> because the property dictionary holds its values
// as object.
Console.WriteLine($"Read back: title = {itemBack.Properties["title"]}, rating = {itemBack.Properties["rating"]}, tags = {string.Join("/", (IEnumerable<string>)itemBack.Properties["tags"])}");

// An item with a mistake: the display name is longer than the 255 characters an item allows.
var bad = new ContentItem(article) { DisplayName = new string('x', 300) };
var results = new List<ValidationResult>();
// With validateAllProperties set to true, every validation attribute is checked and not only
// Required. Failures are collected in results instead of being thrown.
Validator.TryValidateObject(bad, new ValidationContext(bad), results, validateAllProperties: true);
foreach (var result in results)
    Console.WriteLine($"Validation: {string.Join(",", result.MemberNames)}: {result.ErrorMessage}");

/// <summary>A small in-memory resolver standing in for the caller's own.</summary>
sealed class InMemoryResolver(params IContentType[] types) : IContentTypeResolver
{
    /// <summary>
    /// Keys match ignoring case, so "Article" finds the same type. ToDictionary throws if two types
    /// have keys that differ only by case.
    /// </summary>
    private readonly Dictionary<string, IContentType> _types = types.ToDictionary(t => t.Key, StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// The indexer runs before Task.FromResult, so an unknown key throws synchronously instead of
    /// returning a faulted task.
    /// </summary>
    public Task<IContentType> ResolveAsync(string key, ContentTypeResolveOptions? options, CancellationToken cancellationToken = default) =>
        Task.FromResult(_types[key]);

    /// <summary>
    /// Looking up a type from a content item's key is not supported here, and this always throws
    /// synchronously.
    /// </summary>
    public Task<IContentType> ResolveFromContentAsync(string key, ContentTypeResolveOptions? options, CancellationToken cancellationToken = default) =>
        throw new KeyNotFoundException($"No content item '{key}' is known here.");
}
