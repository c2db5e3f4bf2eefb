/*
 * Defines a list property whose items are binary list items, with optional minimum and maximum
 * item counts added to the common property settings. AsReadOnly builds a snapshot of every
 * interface value, which has its own JSON names and ordering, and AsWritable on that snapshot goes
 * back to a writable copy through the extension method.
 */
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

[GenerateReadOnly]
public sealed class BinaryListProperty : ListProperty<BinaryListItem, IBinaryListItem>, IBinaryListProperty, IWritable
{
    public BinaryListProperty() { }

    public IBinaryListProperty AsReadOnly() => new ReadOnlyBinaryListProperty(this);

    object IWritable.AsReadOnly() => AsReadOnly();

    public BinaryListProperty(IBinaryListProperty source) : base(source)
    {
        ArgumentNullException.ThrowIfNull(source);
    }

    private sealed class ReadOnlyBinaryListProperty : IBinaryListProperty, IReadOnly
    {
        public ReadOnlyBinaryListProperty(IBinaryListProperty source)
        {
            // Stores the reference that source.Items returns and makes no copy of its own.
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
        /// With no order attribute, Items takes order 0 and is written after every member with a
        /// negative order, so it comes last, after maxItems.
        /// </summary>
        public IBinaryListItem Items { get; }
        /// <summary>
        /// Serialized as minItems and maxItems, after EditorSettings at -69 and before Items at 0.
        /// </summary>
        [JsonPropertyOrder(-51)]
        [JsonPropertyName("minItems")]
        public int? MinimumItems { get; }
        [JsonPropertyOrder(-50)]
        [JsonPropertyName("maxItems")]
        public int? MaximumItems { get; }
        [JsonPropertyOrder(-100)]
        public PropertyDataType Type { get; }
        [JsonPropertyOrder(-96)]
        public string? Format { get; }
        [JsonPropertyOrder(-94)]
        public string DisplayName { get; }
        [JsonPropertyOrder(-92)]
        public string? Description { get; }
        [JsonPropertyOrder(-90)]
        public bool Localized { get; }
        [JsonPropertyOrder(-85)]
        public bool Required { get; }
        [JsonPropertyOrder(-80)]
        public string? Group { get; }
        [JsonPropertyOrder(-75)]
        public int SortOrder { get; }
        [JsonPropertyOrder(-70)]
        public string? Editor { get; }
        [JsonPropertyOrder(-69)]
        public IEditorSettingsDictionary? EditorSettings { get; }

        object IReadOnly.AsWritable() => BinaryListPropertyExtensions.AsWritable(this);
    }
}
