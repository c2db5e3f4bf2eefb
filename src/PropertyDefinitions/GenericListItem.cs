using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines an implementation of <see cref="ListPropertyItem"/> that stores values
/// of a generic type as defined in <see cref="PropertyDataType"/>.
/// </summary>
[GenerateReadOnly]
public sealed class GenericListItem : ListPropertyItem, IGenericListItem, IWritable
{
    /// <summary>
    /// Initializes a new <see cref="GenericListItem"/> instance.
    /// </summary>
    public GenericListItem()
        : base(default(PropertyDataType))
    {
    }

    /// <summary>
    /// Initializes a new <see cref="GenericListItem"/> instance.
    /// </summary>
    [JsonConstructor]
    public GenericListItem(
        PropertyDataType type = default,
        string? contentType = default)
        : base(type)
    {
        ContentType = contentType;
    }

    /// <inheritdoc/>
    public string? ContentType
    {
        // init-only: ContentType can be set only during construction or initialization.
        get; init;
    }

    public IGenericListItem AsReadOnly()
    {
        return new ReadOnlyGenericListItem(this);
    }
    object IWritable.AsReadOnly() => AsReadOnly();

    public GenericListItem(IGenericListItem source)
        : base(source)
    {
        ArgumentNullException.ThrowIfNull(source, nameof(source));

        // Strings are immutable, so assigning shares no mutable state.
        ContentType = source.ContentType;
    }

    private sealed class ReadOnlyGenericListItem
        : IGenericListItem, IReadOnly
    {
        public ReadOnlyGenericListItem(IGenericListItem source)
        {
            ContentType = source.ContentType;
            Type = source.Type;
            Format = source.Format;
        }

        public string? ContentType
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

        object IReadOnly.AsWritable() => this.AsWritable();
    }
}
