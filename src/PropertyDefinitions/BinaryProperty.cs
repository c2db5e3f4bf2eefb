/*
 * Defines a binary property that can carry an optional image descriptor in addition to the common
 * property settings. The copy constructor stores the source's descriptor in its writable form, so
 * it can be edited through this class. The interface view and the read-only snapshot hand out the
 * descriptor's read-only form.
 */
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

[GenerateReadOnly(SuppressCopyConstructor = true)]
public sealed class BinaryProperty : ContentTypeProperty, IBinaryProperty, IWritable
{
    public BinaryProperty() : base(PropertyDataType.Binary) { }

    public BinaryProperty(IBinaryProperty source) : base(source)
    {
        // A null descriptor stays null; any other descriptor is stored in its writable form so it
        // can be edited through this property.
        ImageDescriptor = source.ImageDescriptor?.AsWritable();
    }

    /// <summary>
    /// Order 100 writes the descriptor after all the common settings, which use negative orders
    /// from -100 to -69.
    /// </summary>
    [JsonPropertyOrder(100)]
    public ImageDescriptor? ImageDescriptor { get; set; }

    /// <summary>
    /// The interface exposes a read-only copy of the descriptor, so edits do not show through it.
    /// </summary>
    IImageDescriptor? IBinaryProperty.ImageDescriptor => ImageDescriptor?.AsReadOnly();

    public IBinaryProperty AsReadOnly() => new ReadOnlyBinaryProperty(this);

    object IWritable.AsReadOnly() => AsReadOnly();

    private sealed class ReadOnlyBinaryProperty : IBinaryProperty, IReadOnly
    {
        public ReadOnlyBinaryProperty(IBinaryProperty source)
        {
            // When the source is a BinaryProperty, this reads its interface member, so the
            // snapshot holds the read-only form of the descriptor.
            ImageDescriptor = source.ImageDescriptor;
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
        /// With no order attribute, this member takes order 0 and is still written after
        /// EditorSettings at -69.
        /// </summary>
        public IImageDescriptor? ImageDescriptor { get; }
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

        object IReadOnly.AsWritable() => BinaryPropertyExtensions.AsWritable(this);
    }

}
