/*
 * Describes the item type of an integer list: a writable item with optional Minimum and Maximum
 * bounds and an optional integer enumeration, paired with a private read-only snapshot. The
 * parameterless constructor fixes Type to integer. AsReadOnly copies the current values into the
 * snapshot, and the copy constructor turns a read-only source back into a writable item,
 * converting its enumeration with AsWritable.
 */
using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.Json;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// List item of a bounded integer type.
/// </summary>
[GenerateReadOnly(SuppressCopyConstructor = true)]
public sealed class IntegerListItem : ListPropertyItem, IIntegerListItem, IWritable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="IntegerListItem"/> class.
    /// </summary>
    public IntegerListItem()
        : base(PropertyDataType.Integer)
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="source">The source.</param>
    /// <exception cref="ArgumentNullException">source</exception>
    public IntegerListItem(IIntegerListItem source)
        : base(source)
    {
        ArgumentNullException.ThrowIfNull(source, nameof(source));

        Minimum = source.Minimum;
        Maximum = source.Maximum;
        // A null enumeration stays null; otherwise the source's read-only settings are converted
        // with AsWritable so they fit the setter-backed EnumerationSettings<int> property.
        Enumeration = source.Enumeration?.AsWritable();
    }

    /// <inheritdoc />
    public int? Minimum { get; set; }

    /// <inheritdoc />
    [GreaterThan(nameof(Minimum))]
    public int? Maximum { get; set; }

    /// <inheritdoc />
    [JsonPropertyName("enum")]
    public EnumerationSettings<int>? Enumeration { get; set; }

    /// <summary>
    /// Through the interface, the writable settings are handed out via AsReadOnly on each read, so
    /// IIntegerListItem callers get the read-only form; a null Enumeration yields null.
    /// </summary>
    IEnumerationSettings<int>? IIntegerListItem.Enumeration
    {
        get => Enumeration?.AsReadOnly();
    }

    /// <inheritdoc />
    public IIntegerListItem AsReadOnly() => new ReadOnlyIntegerListItem(this);

    /// <summary>
    /// Untyped entry used by ListProperty when it exposes its items read-only through
    /// ((IWritable)Items).AsReadOnly().
    /// </summary>
    object IWritable.AsReadOnly() => AsReadOnly();

    private sealed class ReadOnlyIntegerListItem : IIntegerListItem, IReadOnly
    {
        /// <summary>
        /// Values are copied once here, so later changes to the writable item do not show in this
        /// snapshot.
        /// </summary>
        public ReadOnlyIntegerListItem(IIntegerListItem source)
        {
            Minimum = source.Minimum;
            Maximum = source.Maximum;
            // Read through the IIntegerListItem getter, so from an IntegerListItem this is already
            // the AsReadOnly form of its settings.
            Enumeration = source.Enumeration;
            Type = source.Type;
            Format = source.Format;
        }

        /// <inheritdoc />
        public int? Minimum { get; }

        /// <inheritdoc />
        public int? Maximum { get; }

        /// <inheritdoc />
        [JsonPropertyName("enum")]
        [JsonConverter(typeof(ReadOnlyInterfaceConverter<IEnumerationSettings<int>, EnumerationSettings<int>>))]
        public IEnumerationSettings<int>? Enumeration { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-100)]
        public PropertyDataType Type { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-96)]
        public string? Format { get; }

        /// <inheritdoc />
        object IReadOnly.AsWritable() => this.AsWritable();
    }
}
