/*
 * Defines a date-time list item whose parameterless constructor fixes the type to
 * PropertyDataType.DateTime and which adds optional Minimum and Maximum bounds. AsReadOnly copies
 * the bounds, Type and Format into a nested snapshot. The copy constructor rebuilds a writable
 * item from any IDateTimeListItem.
 */
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

[GenerateReadOnly]
public sealed class DateTimeListItem : ListPropertyItem, IDateTimeListItem, IWritable
{
    public DateTimeListItem()
        : base(PropertyDataType.DateTime)
    {
    }

    [SupportedDate]
    public DateTimeOffset? Minimum
    {
        get;
        set;
    }

    [SupportedDate]
    [GreaterThan(nameof(Minimum))]
    public DateTimeOffset? Maximum
    {
        get;
        set;
    }

    public IDateTimeListItem AsReadOnly()
    {
        return new ReadOnlyDateTimeListItem(this);
    }

    object IWritable.AsReadOnly() => AsReadOnly();

    /// <summary>
    /// The copy constructor is the path back from a snapshot to a writable item.
    /// </summary>
    public DateTimeListItem(IDateTimeListItem source)
        : base(source)
    {
        ArgumentNullException.ThrowIfNull(source, nameof(source));

        Minimum = source.Minimum;
        Maximum = source.Maximum;
    }

    private sealed class ReadOnlyDateTimeListItem : IDateTimeListItem, IReadOnly
    {
        public ReadOnlyDateTimeListItem(IDateTimeListItem source)
        {
            // Nullable DateTimeOffset values are copied, so later edits to the writable item leave
            // this snapshot unchanged.
            Minimum = source.Minimum;
            Maximum = source.Maximum;
            Type = source.Type;
            Format = source.Format;
        }

        public DateTimeOffset? Minimum
        {
            get;
        }

        public DateTimeOffset? Maximum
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

        /// <summary>
        /// This resolves to an AsWritable extension rather than the explicit member.
        /// </summary>
        object IReadOnly.AsWritable() => this.AsWritable();
    }
}
