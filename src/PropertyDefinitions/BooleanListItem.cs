/*
 * Describes a list item holding boolean values, with its type fixed to Boolean and no format, and
 * hands out a read-only snapshot that converts back to a writable item through the extension
 * method.
 */
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

[GenerateReadOnly]
public sealed class BooleanListItem : ListPropertyItem, IBooleanListItem, IWritable
{

    public BooleanListItem() : base(PropertyDataType.Boolean, format: null) { }

    public IBooleanListItem AsReadOnly() => new ReadOnlyBooleanListItem(this);

    object IWritable.AsReadOnly() => AsReadOnly();

    public BooleanListItem(IBooleanListItem source) : base(source)
    {
        ArgumentNullException.ThrowIfNull(source);
    }

    /// <summary>
    /// Copies Type and Format once, when the snapshot is built, so later edits to the writable item
    /// do not show through it.
    /// </summary>
    private sealed class ReadOnlyBooleanListItem : IBooleanListItem, IReadOnly
    {
        public ReadOnlyBooleanListItem(IBooleanListItem source)
        {
            Type = source.Type;
            Format = source.Format;
        }

        /// <summary>
        /// Order -100 puts Type before Format at -96 in the serialized output.
        /// </summary>
        [JsonPropertyOrder(-100)]
        public PropertyDataType Type { get; }

        [JsonPropertyOrder(-96)]
        public string? Format { get; }

        object IReadOnly.AsWritable() => BooleanListItemExtensions.AsWritable(this);
    }
}
