/*
 * Implements IContentSerializer with two option sets built once per instance: the configured set
 * and an indented copy of it. Every read and the JsonContent factory use the configured set.
 * Writes use the indented copy only when the caller asks for indentation.
 */
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.Json;

/// <summary>
/// The library's <see cref="IContentSerializer"/>: JSON options set by
/// <see cref="JsonSerializerOptionsExtensions.ConfigureForContentModels"/> with the caller's content
/// type resolver, and an indented copy of them for <see cref="ContentSerializerOptions.WriteIndented"/>.
/// </summary>
public sealed class ContentSerializer : IContentSerializer
{
    /// <summary>
    /// This set is configured in the constructor before the indented copy is taken from it.
    /// </summary>
    private readonly JsonSerializerOptions _options = new();
    private readonly JsonSerializerOptions _indentedOptions;

    public ContentSerializer(IContentTypeResolver contentTypeResolver)
    {
        // A null resolver throws here, before any options are configured.
        ArgumentNullException.ThrowIfNull(contentTypeResolver);

        _options.ConfigureForContentModels(contentTypeResolver);
        // Copying after configuration carries the content model converters and the resolver into
        // the indented set.
        _indentedOptions = new JsonSerializerOptions(_options) { WriteIndented = true };
    }

    /// <inheritdoc />
    public T Deserialize<T>(string json) => JsonSerializer.Deserialize<T>(json, _options)!;

    /// <inheritdoc />
    public ValueTask<T?> DeserializeAsync<T>(Stream utf8stream, CancellationToken cancellationToken = default) =>
        JsonSerializer.DeserializeAsync<T>(utf8stream, _options, cancellationToken);

    /// <inheritdoc />
    public string Serialize<T>(T definition, ContentSerializerOptions? options = default) =>
        JsonSerializer.Serialize(definition, OptionsFor(options));

    /// <inheritdoc />
    public Task SerializeAsync<T>(Stream utf8stream, T? model, ContentSerializerOptions? options = default, CancellationToken cancellationToken = default) =>
        JsonSerializer.SerializeAsync(utf8stream, model, OptionsFor(options), cancellationToken);

    /// <inheritdoc />
    public JsonContent CreateJsonContent<T>(T value, MediaTypeHeaderValue? mediaType = null) =>
        JsonContent.Create(value, mediaType, _options);

    /// <summary>
    /// A null options object and WriteIndented false both give compact output.
    /// </summary>
    private JsonSerializerOptions OptionsFor(ContentSerializerOptions? options) =>
        options?.WriteIndented == true ? _indentedOptions : _options;
}
