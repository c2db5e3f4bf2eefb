/*
 * Describes a list property whose items are URLs and adds nothing beyond what the ListProperty
 * base holds, so the copy constructor leaves all copying to the base. AsReadOnly wraps the
 * instance in a private class that captures each value, including the item definition and editor
 * settings, when it is built. That read-only form turns back into a writable copy through
 * UrlListPropertyExtensions.AsWritable.
 */
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// See <seealso cref="IUrlListProperty"/>.
/// </summary>
[GenerateReadOnly]
public sealed class UrlListProperty : ListProperty<UrlListItem, IUrlListItem>, IUrlListProperty, IWritable
{
    public UrlListProperty()
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public UrlListProperty(IUrlListProperty source) : base(source)
    {
        ArgumentNullException.ThrowIfNull(source, nameof(source));
    }

    /// <summary>
    /// Creates an immutable copy of the instance.
    /// </summary>
    public IUrlListProperty AsReadOnly() => new ReadOnlyUrlListProperty(this);

    #region IWritable

    object IWritable.AsReadOnly() => AsReadOnly();

    #endregion

    private sealed class ReadOnlyUrlListProperty(IUrlListProperty source) : IUrlListProperty, IReadOnly
    {
        /// <summary>
        /// Items has no order attribute, so it serializes after every negatively ordered member.
        /// </summary>
        public IUrlListItem Items { get; } = source.Items;
        /// <summary>
        /// MinimumItems at -51 and MaximumItems at -50 come after the common members, ordered -100
        /// to -69.
        /// </summary>
        [JsonPropertyOrder(-51)]
        [JsonPropertyName("minItems")]
        public int? MinimumItems { get; } = source.MinimumItems;
        [JsonPropertyOrder(-50)]
        [JsonPropertyName("maxItems")]
        public int? MaximumItems { get; } = source.MaximumItems;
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

        object IReadOnly.AsWritable() => UrlListPropertyExtensions.AsWritable(this);

        #endregion
    }
}
