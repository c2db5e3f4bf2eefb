/*
 * Defines a list property whose items are bounded integers, built on ListProperty<IntegerListItem,
 * IIntegerListItem>. The parameterless constructor goes through the generic base, which creates a
 * new IntegerListItem and gives the property the array type. The minimum and maximum item counts
 * come from ListProperty, and the shared content-property fields come from ContentTypeProperty.
 * AsReadOnly captures the current state in a private snapshot class, and the copy constructor
 * rebuilds a writable instance from any IIntegerListProperty.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Represents a collection of bounded integers.
/// </summary>
[GenerateReadOnly, SuppressMessage(
    "Usage",
    "TUSG003:GenerateReadOnlyAttribute may be used only on types without a declared copy or read-only constructor",
    Justification = "Copy constructor provided in generated type.")]
public sealed class IntegerListProperty : ListProperty<IntegerListItem, IIntegerListItem>,
    IIntegerListProperty, IWritable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="IntegerListProperty"/> class.
    /// </summary>
    public IntegerListProperty()
    {
    }

    /// <inheritdoc />
    public IIntegerListProperty AsReadOnly() => new ReadOnlyIntegerListProperty(this);

    /// <summary>
    /// Untyped form for callers that only hold an IWritable; it returns the same kind of snapshot
    /// as the typed AsReadOnly.
    /// </summary>
    object IWritable.AsReadOnly() => AsReadOnly();

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="source">The source.</param>
    /// <exception cref="System.ArgumentNullException">source</exception>
    public IntegerListProperty(IIntegerListProperty source)
        : base(source)
    {
        // By this point the base constructors have copied MinimumItems and MaximumItems and turned
        // source.Items back into a writable IntegerListItem via IReadOnly.AsWritable, so the
        // source's items must implement IReadOnly.
        ArgumentNullException.ThrowIfNull(source, nameof(source));
    }

    /// <summary>
    /// Immutable snapshot: every member is get-only and assigned once in the constructor. The
    /// minItems and maxItems JSON names and order match those declared on ListProperty, so both
    /// forms serialize these fields alike.
    /// </summary>
    private sealed class ReadOnlyIntegerListProperty : IIntegerListProperty, IReadOnly
    {
        public ReadOnlyIntegerListProperty(IIntegerListProperty source)
        {
            // Items and EditorSettings are stored as the references the source returns, not
            // rebuilt here; value-typed and string members are fixed at construction, so later
            // edits to the writable property do not change them.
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

        /// <inheritdoc />
        public IIntegerListItem Items { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-51)]
        [JsonPropertyName("minItems")]
        public int? MinimumItems { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-50)]
        [JsonPropertyName("maxItems")]
        public int? MaximumItems { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-100)]
        public PropertyDataType Type { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-96)]
        public string? Format { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-94)]
        public string DisplayName { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-92)]
        public string? Description { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-90)]
        public bool Localized { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-85)]
        public bool Required { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-80)]
        public string? Group { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-75)]
        public int SortOrder { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-70)]
        public string? Editor { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-69)]
        public IEditorSettingsDictionary? EditorSettings { get; }

        /// <inheritdoc />
        object IReadOnly.AsWritable() => this.AsWritable();
    }
}
