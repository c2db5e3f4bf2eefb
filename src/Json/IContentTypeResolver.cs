using System.ComponentModel;

namespace Dalnonix.Cms.Preview1.Content.Models.Json;

/// <summary>
/// Provides extended type resolution for content models during serialization and deserialization.
/// </summary>
public interface IContentTypeResolver
{
    /// <summary>
    /// Resolves the content type for the specified key asynchronously.
    /// </summary>
    /// <param name="key">The key of the content whose type should be resolved.</param>
    /// <param name="options">Options used to add custom handling of the type resolution</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>The content type.</returns>
    [EditorBrowsable(EditorBrowsableState.Never)]
    Task<IContentType> ResolveAsync(
        string key,
        ContentTypeResolveOptions? options,
        CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Resolves the content type for the specified key asynchronously.
    /// </summary>
    /// <param name="key">The key of the content whose type should be resolved.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>The content type.</returns>
    Task<IContentType> ResolveAsync(string key, CancellationToken cancellationToken = default)
        => ResolveAsync(key, options: ContentTypeResolveOptions.Default, cancellationToken);

    /// <summary>
    /// Resolve the content type for the specified key from one of the stored instances of the content item in the database if the cache does not contain the content type
    /// </summary>
    /// <remarks>
    /// This method require a call to read the content item to determine its content type if it is not in the cache, but is faster if it is.
    /// That is hard to determine on the client side, and while this method is slower, it will never return the incorrect type.
    /// </remarks>
    /// <param name="key">The key of the content whose type should be resolved.</param>
    /// <param name="options">Options controlling the resolve operation</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>The content type.</returns>
    [EditorBrowsable(EditorBrowsableState.Never)]
    Task<IContentType> ResolveFromContentAsync(
        string key,
        ContentTypeResolveOptions? options,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Resolve the content type for the specified key from one of the stored instances of the content item in the database if the cache does not contain the content type
    /// </summary>
    /// <remarks>
    /// This method require a call to read the content item to determine its content type if it is not in the cache, but is faster if it is.
    /// That is hard to determine on the client side, and while this method is slower, it will never return the incorrect type.
    /// </remarks>
    /// <param name="key">The key of the content whose type should be resolved.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>The content type.</returns>
    Task<IContentType> ResolveFromContentAsync(string key, CancellationToken cancellationToken = default)
        => ResolveFromContentAsync(key, options: ContentTypeResolveOptions.Default, cancellationToken);
}

/// <summary>
/// Options used when resolving a content type
/// </summary>
public record ContentTypeResolveOptions
{
    /// <summary>
    /// Default resolve options
    /// </summary>
    public static readonly ContentTypeResolveOptions Default = new ContentTypeResolveOptions();
}
