using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines a list property where each list item contains a float value.
/// </summary>
[GenerateReadOnly]
public sealed class FloatListProperty
    : ListProperty<FloatListItem, IFloatListItem>, IFloatListProperty, IWritable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FloatListProperty"/> class.
    /// </summary>
    public FloatListProperty()
    {
    }

    /// <summary>
    /// Converts the <see cref="FloatListProperty"/> instance into
    /// a <see cref="IFloatListProperty"/> instance.
    /// </summary>
    /// <returns>
    /// A <see cref="IFloatListProperty"/> instance that is read-only.
    /// </returns>
    public IFloatListProperty AsReadOnly()
    {
        // The view captures the current Items, limits and base fields; later edits to this
        // instance's scalar fields do not reach it.
        return new ReadOnlyFloatListProperty(this);
    }

    object IWritable.AsReadOnly() => AsReadOnly();

    /// <summary>
    /// Initializes a new instance of the <see cref="FloatListProperty"/> class
    /// by copying the values from another <see cref="IFloatListProperty"/> instance.
    /// </summary>
    /// <param name="source">
    /// The source <see cref="IFloatListProperty"/> instance
    /// from which values are copied into the current instance.
    /// </param>
    public FloatListProperty(IFloatListProperty source)
        : base(source)
    {
        // Base list constructor copies items and limits; nothing extra to copy here.
        ArgumentNullException.ThrowIfNull(source, nameof(source));
    }

    /// <summary>
    /// Same shape as the other list-property views, with IFloatListItem as the item type.
    /// </summary>
    private sealed class ReadOnlyFloatListProperty
        : IFloatListProperty, IReadOnly
    {
        public ReadOnlyFloatListProperty(
            IFloatListProperty source)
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
        /// Unordered, so Items serializes after minItems and maxItems.
        /// </summary>
        public IFloatListItem Items {
            get;
        }

        /// <summary>
        /// Item limits use the short JSON names minItems and maxItems and are ordered just after
        /// the base fields.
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
        /// Localized precedes Required here, the reverse of the writable base class.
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
