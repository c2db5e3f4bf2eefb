using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.Json
{
    /// <summary>
    /// Serializer that supports the `Dalnonix.Cms.Preview1.Content.Models` and `Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions` models. 
    /// </summary>
    public interface IContentSerializer
    {
        /// <summary>
        /// Deserializes the JSON text to an object of the type specified by between the `&lt;T&gt;` braces.
        /// </summary>
        /// <typeparam name="T">The target type of the JSON text.</typeparam>
        /// <param name="json">The JSON text to parse.</param>
        /// <returns>An object, of the type specified, created from the JSON text.</returns>
        T Deserialize<T>(string json);

        /// <summary>
        /// Deserializes the JSON text read from the stream as an asynchronous operation to an object of the
        /// type specified by between the `&lt;T&gt;` braces.
        /// </summary>
        /// <typeparam name="T">The target type of the JSON text.</typeparam>
        /// <param name="utf8stream">UTF-8 encoded JSON text to parse.</param>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        /// <returns>An object, of the type specified, created from the JSON text.</returns>
        ValueTask<T?> DeserializeAsync<T>(Stream utf8stream, CancellationToken cancellationToken = default);

        /// <summary>
        /// Serializes a model into a JSON text.
        /// </summary>
        /// <typeparam name="T">The type of the model to serialize.</typeparam>
        /// <param name="definition">The model to serialize.</param>
        /// <param name="options">Options that should apply to the serialization.</param>
        /// <returns>A JSON text representing the serialized object.</returns>
        string Serialize<T>(T definition, ContentSerializerOptions? options = default);

        /// <summary>
        /// Serializes an asynchronous operation that writes the model into a JSON text in a UTF-8 stream.
        /// </summary>
        /// <typeparam name="T">The type of the model to serialize.</typeparam>
        /// <param name="utf8stream">The stream into which the model should be written to.</param>
        /// <param name="model">The model to serialize to the stream.</param>
        /// <param name="options">Options that should apply to the serialization.</param>
        /// <param name="cancellationToken">The token to monitor for cancellation requests.</param>
        /// <returns>A task that represents the asynchronous write operation.</returns>
        Task SerializeAsync<T>(Stream utf8stream, T? model, ContentSerializerOptions? options = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Creates HTTP content with a serialized model as content, configured with `Content-Type: application/json; charset=utf-8`.
        /// </summary>
        /// <typeparam name="T">The type of the model to serialize.</typeparam>
        /// <param name="value">The model to serialize as content.</param>
        /// <param name="mediaType">The media type of the model. The default is `application/json`.</param>
        /// <returns>HTTP content with a serialized model as content, configured with `Content-Type: application/json; charset=utf-8`.</returns>
        JsonContent CreateJsonContent<T>(T value, MediaTypeHeaderValue? mediaType = null);
    }
}
