/*
 * Defines a URL content-type property that has only the common ContentTypeProperty settings, with
 * the data type fixed to Url. The copy constructor leaves all copying to the base. AsReadOnly
 * captures each common value in a private class when it is built, and that form becomes a new
 * writable copy through UrlPropertyExtensions.AsWritable.
 */
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// See <seealso cref="IUrlProperty"/>.
/// </summary>
[GenerateReadOnly]
public sealed class UrlProperty : ContentTypeProperty, IUrlProperty, IWritable
{
    /// <summary>
    /// The base is always given the Url data type.
    /// </summary>
    public UrlProperty() : base(PropertyDataType.Url)
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public UrlProperty(IUrlProperty source) : base(source)
    {
        ArgumentNullException.ThrowIfNull(source, nameof(source));
    }

    /// <summary>
    /// Creates an immutable copy of the instance.
    /// </summary>
    public IUrlProperty AsReadOnly() => new ReadOnlyUrlProperty(this);

    #region IWritable

    object IWritable.AsReadOnly() => AsReadOnly();

    #endregion

    private sealed class ReadOnlyUrlProperty(IUrlProperty source) : IUrlProperty, IReadOnly
    {
        /// <summary>
        /// The orders from -100 to -69 fix the JSON member sequence to match the other property
        /// definitions.
        /// </summary>
        [JsonPropertyOrder(-100)]
        public PropertyDataType Type { get; } = source.Type;
        [JsonPropertyOrder(-96)]
        public string? Format { get; } = source.Format;
        [JsonPropertyOrder(-94)]
        public string? DisplayName { get; } = source.DisplayName;
        [JsonPropertyOrder(-92)]
        public string? Description { get; } = source.Description;
        [JsonPropertyOrder(-90)]
        public bool Localized { get; } = source.Localized;
        [JsonPropertyOrder(-85)]
        public bool Required { get; } = source.Required;
        [JsonPropertyOrder(-80)]
        public string? Group { get; } = source.Group;
        [JsonPropertyOrder(-75)]
        public int SortOrder { get; } = source.SortOrder;
        [JsonPropertyOrder(-70)]
        public string? Editor { get; } = source.Editor;
        [JsonPropertyOrder(-69)]
        public IEditorSettingsDictionary? EditorSettings { get; } = source.EditorSettings;

        #region IReadOnly

        object IReadOnly.AsWritable() => UrlPropertyExtensions.AsWritable(this);

        #endregion
    }
}
