using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines a list property where each list item contains a value
/// that represents a date with an optional time.
/// </summary>
[GenerateReadOnly]
public sealed class DateTimeListProperty
    : ListProperty<DateTimeListItem, IDateTimeListItem>, IDateTimeListProperty, IWritable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DateTimeListProperty"/> class.
    /// </summary>
    public DateTimeListProperty()
    { 
    }

    /// <summary>
    /// Converts the <see cref="DateTimeListProperty"/> instance into
    /// a <see cref="IDateTimeListProperty"/> instance.
    /// </summary>
    /// <returns>
    /// A <see cref="IDateTimeListProperty"/> instance that is read-only.
    /// </returns>
    public IDateTimeListProperty AsReadOnly()
    {
        // The view reads Items, MinimumItems and MaximumItems from the base list class, which is
        // not part of this file.
        return new ReadOnlyDateTimeListProperty(this);
    }

    object IWritable.AsReadOnly() => AsReadOnly();

    /// <summary>
    /// Initializes a new instance of the <see cref="DateTimeListProperty"/> class
    /// by copying the values from another <see cref="IDateTimeListProperty"/> instance.
    /// </summary>
    /// <param name="source">
    /// The source <see cref="IDateTimeListProperty"/> instance
    /// from which values are copied into the current instance.
    /// </param>
    public DateTimeListProperty(IDateTimeListProperty source)
        : base(source)
    {
        // Redundant with the base constructor's own check but keeps the guard local to this type.
        ArgumentNullException.ThrowIfNull(source, nameof(source));
    }

    /// <summary>
    /// Snapshot of every field at construction; Items is whatever read-only item the source
    /// exposes.
    /// </summary>
    private sealed class ReadOnlyDateTimeListProperty
        : IDateTimeListProperty, IReadOnly
    {
        public ReadOnlyDateTimeListProperty(
            IDateTimeListProperty source)
        {
            Items = source.Items;
            MinimumItems = source.MinimumItems;
            MaximumItems = source.MaximumItems;
            Type = source.Type;
            Format = source.Format;
            DisplayName = source.DisplayName;
            Description = source.Description;
            Localized = source.Localized;
            Required = source.Required;
            Group = source.Group;
            SortOrder = source.SortOrder;
            Editor = source.Editor;
            EditorSettings = source.EditorSettings;
        }

        /// <summary>
        /// Items has no order attribute, so it is written after all the negatively ordered fields.
        /// </summary>
        public IDateTimeListItem Items {
            get;
        }

        /// <summary>
        /// Item count limits sit between the base fields (down to -69) and unordered fields, and
        /// use the short JSON names minItems and maxItems.
        /// </summary>
        [JsonPropertyOrder(-51)]
        [JsonPropertyName("minItems")]
        public int? MinimumItems
        {
            get;
        }

        [JsonPropertyOrder(-50)]
        [JsonPropertyName("maxItems")]
        public int? MaximumItems
        {
            get;
        }

        [JsonPropertyOrder(-100)]
        public PropertyDataType Type
        {
            get;
        }

        [JsonPropertyOrder(-96)]
        public string Format
        {
            get;
        }

        [JsonPropertyOrder(-94)]
        public string DisplayName
        {
            get;
        }

        [JsonPropertyOrder(-92)]
        public string Description
        {
            get;
        }

        /// <summary>
        /// Same Localized/Required order swap as the other read-only views relative to the base
        /// class.
        /// </summary>
        [JsonPropertyOrder(-90)]
        public bool Localized
        {
            get;
        }

        [JsonPropertyOrder(-85)]
        public bool Required
        {
            get;
        }

        [JsonPropertyOrder(-80)]
        public string Group
        {
            get;
        }

        [JsonPropertyOrder(-75)]
        public int SortOrder
        {
            get;
        }

        [JsonPropertyOrder(-70)]
        public string Editor
        {
            get;
        }

        [JsonPropertyOrder(-69)]
        public IEditorSettingsDictionary EditorSettings
        {
            get;
        }

        object IReadOnly.AsWritable() => this.AsWritable();
    }
}
