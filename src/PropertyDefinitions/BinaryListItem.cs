/*
 * Describes a list item holding binary data, with its type fixed to Binary and no format, and
 * hands out a read-only snapshot that can be turned back into a writable item.
 */
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

[GenerateReadOnly]
public sealed class BinaryListItem : ListPropertyItem, IBinaryListItem, IWritable
{
    public BinaryListItem() : base(PropertyDataType.Binary, format: null) { }

    public IBinaryListItem AsReadOnly() => new ReadOnlyBinaryListItem(this);

    object IWritable.AsReadOnly() => AsReadOnly();

    public BinaryListItem(IBinaryListItem source) : base(source)
    {
        ArgumentNullException.ThrowIfNull(source);
    }

    /// <summary>
    /// Copies Type and Format once, when the snapshot is built, so later changes to the writable
    /// item do not show through it.
    /// </summary>
    private sealed class ReadOnlyBinaryListItem : IBinaryListItem, IReadOnly
    {
        public ReadOnlyBinaryListItem(IBinaryListItem source)
        {
            Type = source.Type;
            Format = source.Format;
        }

        [JsonPropertyOrder(-100)]
        public PropertyDataType Type { get; }

        [JsonPropertyOrder(-96)]
        public string? Format { get; }

        object IReadOnly.AsWritable() => BinaryListItemExtensions.AsWritable(this);
    }
}
