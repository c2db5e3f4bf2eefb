/*
 * Defines a property whose value is a list of content items, with the per-item settings held in a
 * ContentListItem through the generic ListProperty base. The parameterless constructor serves JSON
 * deserialization and leaves every value to the base defaults. AsReadOnly copies the common fields
 * and the minItems/maxItems bounds into a private snapshot. That snapshot keeps Items as whatever
 * the source's interface returns.
 */
using System.Text.Json.Serialization;
using Dalnonix.Cms;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines a list of content value.
/// </summary>
[GenerateReadOnly]
public sealed partial class ContentListProperty : ListProperty<ContentListItem, IContentListItem>, IContentListProperty, IWritable
{
    /// <summary>
    /// Handles JSON deserialization for <see cref="ContentListProperty"/>.
    /// </summary>
    public ContentListProperty() { }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public ContentListProperty(IContentListProperty source) : base(source)
    {
        // This check runs only after base(source) has already received the argument.
        ArgumentNullException.ThrowIfNull(source, nameof(source));
    }

    /// <summary>
    /// Creates an immutable copy of the instance.
    /// </summary>
    public IContentListProperty AsReadOnly() => new ReadOnlyContentListProperty(this);

    #region IWritable

    /// <summary>
    /// Exposes the typed snapshot to callers that see this object only as IWritable.
    /// </summary>
    object IWritable.AsReadOnly() => AsReadOnly();

    #endregion

    /// <summary>
    /// Items is kept by reference from the source, which hands out a read-only copy.
    /// </summary>
    private sealed class ReadOnlyContentListProperty(IContentListProperty source) : IContentListProperty, IReadOnly
    {
        /// <summary>
        /// Items has no JsonPropertyOrder, so it takes the default order 0 and is written after
        /// every member with a negative order.
        /// </summary>
        public IContentListItem Items { get; } = source.Items;
        /// <summary>
        /// Renamed to minItems on output. Order -51 places it after EditorSettings (-69) and just
        /// before maxItems (-50).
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

        /// <summary>
        /// Rebuilds a writable property from this snapshot through the extension class.
        /// </summary>
        object IReadOnly.AsWritable() => ContentListPropertyExtensions.AsWritable(this);

        #endregion
    }
}
