using Dalnonix.Cms.Preview1.Content.Models.Json;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines an implementation of <see cref="IContentTypeProperty"/>.
/// </summary>
[JsonConverter(typeof(ContentTypePropertyConverter))]
public abstract class ContentTypeProperty
    : IContentTypeProperty
{
    /// <summary>
    /// Never null: both constructors set it and the init accessor replaces null with an empty
    /// dictionary.
    /// </summary>
    private EditorSettingsDictionary _editorSettings;

    /// <summary>
    /// Initializes a new <see cref="ContentTypeProperty"/> instance.
    /// </summary>
    /// <param name="type">
    /// Type internal identifier of the property.
    /// </param>
    public ContentTypeProperty(PropertyDataType type)
    {
        Type = type;
        // Text fields start empty rather than null; Format and Editor are left unset.
        DisplayName = string.Empty;
        Description = string.Empty;
        Group = string.Empty;
        _editorSettings = new EditorSettingsDictionary();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ContentTypeProperty"/>
    /// by copying the values from another <see cref="IContentTypeProperty"/> instance.
    /// </summary>
    /// <param name="source">
    /// The source <see cref="IContentTypeProperty"/> instance
    /// from which values are copied into the current instance.
    /// </param>
    public ContentTypeProperty(IContentTypeProperty source)
    {
        ArgumentNullException.ThrowIfNull(source, nameof(source));

        // Type has no setter, so a copy is the only way to carry it over besides the type
        // constructor.
        Type = source.Type;
        Format = source.Format;
        DisplayName = source.DisplayName;
        Description = source.Description;
        Required = source.Required;
        Localized = source.Localized;
        SortOrder = source.SortOrder;
        Group = source.Group;
        Editor = source.Editor;
        // Copies the settings so the new instance does not share the source's dictionary.
        _editorSettings = new EditorSettingsDictionary(
            source.EditorSettings);
    }

    #region IContentTypeProperty Members

    /// <inheritdoc/>
    [SupportedPropertyDataType]
    [JsonPropertyOrder(-100)]
    public PropertyDataType Type
    {
        get;
    }

    /// <inheritdoc/>
    [JsonPropertyOrder(-96)]
    public string Format
    {
        get; set;
    }

    /// <inheritdoc/>
    [JsonPropertyOrder(-94)]
    [MaxLength(255, ErrorMessage = "The property display name must be a string with a maximum length of '255'.")]
    public string DisplayName
    {
        get; set;
    }

    /// <inheritdoc/>
    [JsonPropertyOrder(-92)]
    [MaxLength(2_000, ErrorMessage = "The property description must be a string with a maximum length of '2000'.")]
    public string Description
    {
        get; set;
    }

    /// <inheritdoc/>
    [JsonPropertyOrder(-90)]
    public bool Required
    {
        get; set;
    }

    /// <inheritdoc/>
    [JsonPropertyOrder(-85)]
    public bool Localized
    {
        get; set;
    }

    /// <inheritdoc/>
    [JsonPropertyOrder(-80)]
    public string Group
    {
        get; set;
    }

    /// <inheritdoc/>
    [JsonPropertyOrder(-75)]
    public int SortOrder
    {
        get; set;
    }

    /// <inheritdoc/>
    [JsonPropertyOrder(-70)]
    public string Editor
    {
        get; set;
    }

    /// <inheritdoc/>
    [JsonPropertyOrder(-69)]
    public EditorSettingsDictionary EditorSettings {
        get => _editorSettings;
        // A null from an initializer or deserializer becomes an empty dictionary instead of null.
        init => _editorSettings = value ?? new EditorSettingsDictionary();
    }
    /// <inheritdoc/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IEditorSettingsDictionary IContentTypeProperty.EditorSettings => _editorSettings.AsReadOnly();

    #endregion
}
