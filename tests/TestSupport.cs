/*
 * Supplies helpers the tests share: a content type resolver over a fixed set of types, and a Json
 * class that builds serializer options configured for the content models and writes or reads with
 * them. Write and Read fall back to options with no content types when none are passed.
 */
using System.Text.Json;
using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.Tests;

/// <summary>
/// The tests' own content type resolver: a real client looks content types up on the server. An
/// unknown key resolves to null.
/// </summary>
internal sealed class InMemoryResolver(params IContentType[] types) : IContentTypeResolver
{
    /// <summary>
    /// Keys match ignoring case, and two types whose keys differ only in case make ToDictionary
    /// throw.
    /// </summary>
    private readonly Dictionary<string, IContentType> _types = types.ToDictionary(t => t.Key, StringComparer.OrdinalIgnoreCase);

    public Task<IContentType> ResolveAsync(string key, ContentTypeResolveOptions? options, CancellationToken cancellationToken = default) =>
        Task.FromResult(_types.GetValueOrDefault(key)!);

    /// <summary>
    /// This resolver never finds types from content; it returns null as is.
    /// </summary>
    public Task<IContentType> ResolveFromContentAsync(string key, ContentTypeResolveOptions? options, CancellationToken cancellationToken = default) =>
        Task.FromResult<IContentType>(null!);
}

internal static class Json
{
    public static JsonSerializerOptions Options(params IContentType[] types)
    {
        var options = new JsonSerializerOptions();
        options.ConfigureForContentModels(new InMemoryResolver(types));
        return options;
    }

    public static string Write<T>(T value, JsonSerializerOptions? options = null) => JsonSerializer.Serialize(value, options ?? Options());

    /// <summary>
    /// The null-forgiving operator hides a null result, such as the one the JSON literal null
    /// produces.
    /// </summary>
    public static T Read<T>(string json, JsonSerializerOptions? options = null) => JsonSerializer.Deserialize<T>(json, options ?? Options())!;
}
