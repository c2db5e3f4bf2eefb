/*
 * Declares the common shape of every content type property definition, read through
 * ReadOnlyContentTypePropertyConverter.
 */
using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// An interface representation of a content type property.
/// </summary>
[JsonConverter(typeof(ReadOnlyContentTypePropertyConverter))]
public interface IContentTypeProperty
{
    /// <summary>
    /// These negative orders put the base members first, in this order, ahead of derived-interface
    /// members left at the default order of zero. Type comes first at -100.
    /// </summary>
    [JsonPropertyOrder(-100)]
    PropertyDataType Type { get; }

    [JsonPropertyOrder(-96)]
    string? Format { get; }

    [JsonPropertyOrder(-94)]
    string? DisplayName { get; }

    [JsonPropertyOrder(-92)]
    string? Description { get; }

    [JsonPropertyOrder(-90)]
    bool Localized { get; }

    [JsonPropertyOrder(-85)]
    bool Required { get; }

    [JsonPropertyOrder(-80)]
    string? Group { get; }

    [JsonPropertyOrder(-75)]
    int SortOrder { get; }

    [JsonPropertyOrder(-70)]
    string? Editor { get; }

    [JsonPropertyOrder(-69)]
    IEditorSettingsDictionary? EditorSettings { get; }
}
