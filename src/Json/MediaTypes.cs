using System.Net.Http.Headers;

namespace Dalnonix.Cms.Preview1.Content.Models.Json;

/// <summary>
/// Supported mime types for serializers of content
/// </summary>
public static class MediaTypes
{
    /// <summary>
    /// Episerver without any version number.
    /// Used internally for performance and can change over time.
    /// Should only be referenced by the serializer(s) supporting it.
    /// </summary>
    public const string EpiserverData = "application/vnd.episerver.cms.data";

    /// <summary>
    /// Manifest without any version number.
    /// Used internally for performance and can change over time.
    /// Should only be referenced by the serializer(s) supporting it.
    /// </summary>
    public const string Manifest = "application/vnd.dalnonix.cms.preview1.manifest+json";

    /// <summary>
    /// JSON version 1 which includes complete type information
    /// Used internally for performance and can change over time.
    /// Should only be referenced by the serializer(s) supporting it.
    /// </summary>
    public const string JsonWithSchema = "application/vnd.dalnonix.cms.preview1.includeSchema+json";

    /// <summary>
    /// The media type for <see cref="JsonWithSchema"/> with a UTF-8 charset
    /// </summary>
    public static readonly MediaTypeWithQualityHeaderValue JsonWithSchemaMediaType = MediaTypeWithQualityHeaderValue.Parse(MediaTypes.JsonWithSchema+"; charset=utf-8");

    /// <summary>
    /// The media type for <see cref="EpiserverData"/>
    /// </summary>
    public static readonly MediaTypeWithQualityHeaderValue EpiserverDataMediaType = MediaTypeWithQualityHeaderValue.Parse(MediaTypes.EpiserverData);

    /// <summary>
    /// The media type for <see cref="Manifest"/>
    /// </summary>
    public static readonly MediaTypeWithQualityHeaderValue ManifestMediaType = MediaTypeWithQualityHeaderValue.Parse(MediaTypes.Manifest);
}
