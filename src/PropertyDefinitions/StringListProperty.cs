/*
 * Describes a list property whose items are strings, with the list and item settings held by the
 * ListProperty base. The copy constructor leaves all copying to the base. AsReadOnly wraps the
 * instance in a private class that captures every value, including the item definition and editor
 * settings, when it is built, and that form turns back into a writable copy through
 * StringListPropertyExtensions.AsWritable.
 */
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// See <seealso cref="IStringListProperty"/>.
/// </summary>
[GenerateReadOnly]
public sealed class StringListProperty :
    ListProperty<StringListItem, IStringListItem>,
    IStringListProperty,
    IWritable
{
    public StringListProperty()
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public StringListProperty(IStringListProperty source) : base(source)
    {
        ArgumentNullException.ThrowIfNull(source, nameof(source));
    }

    /// <summary>
    /// Creates an immutable copy of the instance.
    /// </summary>
    public IStringListProperty AsReadOnly() => new ReadOnlyStringListProperty(this);

    #region IWritable

    object IWritable.AsReadOnly() => AsReadOnly();

    #endregion

    private sealed class ReadOnlyStringListProperty(IStringListProperty source) : IStringListProperty, IReadOnly
    {
        /// <summary>
        /// Items carries no order attribute, so it serializes after all the negatively ordered
        /// members.
        /// </summary>
        public IStringListItem Items { get; } = source.Items;
        /// <summary>
        /// MinimumItems at -51 and MaximumItems at -50 fall after the common members, ordered from
        /// -100 to -69, and before Items.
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
        /// <summary>
        /// The editor settings reference is stored as given, without copying its contents.
        /// </summary>
        [JsonPropertyOrder(-69)]
        public IEditorSettingsDictionary? EditorSettings { get; } = source.EditorSettings;

        #region IReadOnly

        object IReadOnly.AsWritable() => StringListPropertyExtensions.AsWritable(this);

        #endregion
    }
}
