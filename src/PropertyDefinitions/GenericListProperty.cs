using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines a list property where each list item can contain
/// any data type as defined in <see cref="PropertyDataType"/>.
/// </summary>
[GenerateReadOnly]
public sealed class GenericListProperty
    : ListProperty<GenericListItem, IGenericListItem>, IGenericListProperty, IWritable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GenericListProperty"/> class.
    /// </summary>
    [JsonConstructor]
    public GenericListProperty()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="GenericListProperty"/> class.
    /// </summary>
    /// <param name="itemType">
    /// Specifies the data type of the items.
    /// </param>
    /// <param name="contentType">
    /// The fully qualified name of the C# class that defines the list item.<br />
    /// This property cannot be used if <paramref name="itemType"/> is not set
    /// to <see cref="PropertyDataType.Array"/> or <see cref="PropertyDataType.JSON"/>.
    /// </param>
    public GenericListProperty(
        PropertyDataType itemType,
        string? contentType = default)
        : base(new GenericListItem(itemType, contentType))
    {
    }

    /// <summary>
    /// Converts the <see cref="GenericListProperty"/> instance into
    /// a <see cref="IGenericListProperty"/> instance.
    /// </summary>
    /// <returns>
    /// A <see cref="IGenericListProperty"/> instance that is read-only.
    /// </returns>
    public IGenericListProperty AsReadOnly()
    {
        return new ReadOnlyGenericListProperty(this);
    }

    object IWritable.AsReadOnly() => AsReadOnly();

    /// <summary>
    /// Initializes a new instance of the <see cref="GenericListProperty"/> class
    /// by copying the values from another <see cref="IGenericListProperty"/> instance.
    /// </summary>
    /// <param name="source">
    /// The source <see cref="IGenericListProperty"/> instance
    /// from which values are copied into the current instance.
    /// </param>
    public GenericListProperty(IGenericListProperty source)
        : base(source)
    {
        // Base list constructor copies items and limits.
        ArgumentNullException.ThrowIfNull(source, nameof(source));
    }

    /// <summary>
    /// Read-only snapshot; Format and text fields here are nullable unlike the other views.
    /// </summary>
    private sealed class ReadOnlyGenericListProperty
        : IGenericListProperty, IReadOnly
    {
        public ReadOnlyGenericListProperty(
            IGenericListProperty source)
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

        public IGenericListItem Items {
            get;
        }

        /// <summary>
        /// minItems and maxItems follow the base fields in JSON order.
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
        public string? Format
        {
            get;
        }

        [JsonPropertyOrder(-94)]
        public string? DisplayName
        {
            get;
        }

        [JsonPropertyOrder(-92)]
        public string? Description
        {
            get;
        }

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
        public string? Group
        {
            get;
        }

        [JsonPropertyOrder(-75)]
        public int SortOrder
        {
            get;
        }

        [JsonPropertyOrder(-70)]
        public string? Editor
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
