using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;
using Dalnonix.Cms.Preview1.Content.Models.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines an element in a list of floating point numbers.
/// </summary>
[GenerateReadOnly(SuppressCopyConstructor = true)]
public sealed class FloatListItem : ListPropertyItem, IFloatListItem, IWritable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FloatListItem"/> class.
    /// </summary>
    public FloatListItem()
        : base(PropertyDataType.Float)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FloatListItem"/> class.
    /// </summary>
    public FloatListItem(IFloatListItem source)
        : base(source)
    {
        // Runs after the base list-item constructor has copied Type and Format.
        ArgumentNullException.ThrowIfNull(source, nameof(source));

        Minimum = source.Minimum;
        Maximum = source.Maximum;
        // Converts the read-only enumeration back to a writable copy; null stays null.
        Enumeration = source.Enumeration?.AsWritable();
    }

    /// <inheritdoc/>
    public double? Minimum
    {
        get; set;
    }

    /// <inheritdoc/>
    [GreaterThan(nameof(Minimum))]
    public double? Maximum
    {
        get; set;
    }

    /// <inheritdoc/>
    [JsonPropertyName("enum")]
    public EnumerationSettings<double> Enumeration
    {
        get;
        set;
    }

    /// <summary>
    /// Interface callers get a read-only wrapper, or null if no enumeration is set.
    /// </summary>
    IEnumerationSettings<double> IFloatListItem.Enumeration
        => Enumeration?.AsReadOnly();

    /// <summary>
    /// Converts the <see cref="FloatListItem"/> instance into
    /// a <see cref="IFloatListItem"/> instance.
    /// </summary>
    /// <returns>
    /// A <see cref="IFloatListItem"/> instance that is read-only.
    /// </returns>
    public IFloatListItem AsReadOnly()
    {
        return new ReadOnlyFloatListItem(this);
    }

    object IWritable.AsReadOnly() => AsReadOnly();

    /// <summary>
    /// Keeps the source's read-only enumeration as given, without copying it.
    /// </summary>
    private sealed class ReadOnlyFloatListItem : IFloatListItem, IReadOnly
    {
        public ReadOnlyFloatListItem(IFloatListItem source)
        {
            Minimum = source.Minimum;
            Maximum = source.Maximum;
            Enumeration = source.Enumeration;
            Type = source.Type;
            Format = source.Format;
        }

        /// <inheritdoc/>
        public double? Minimum
        {
            get;
        }

        /// <inheritdoc/>
        public double? Maximum
        {
            get;
        }

        /// <inheritdoc/>
        [JsonPropertyName("enum")]
        [JsonConverter(typeof(ReadOnlyInterfaceConverter<IEnumerationSettings<double>, EnumerationSettings<double>>))]
        public IEnumerationSettings<double> Enumeration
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

        object IReadOnly.AsWritable() => this.AsWritable();
    }
}
