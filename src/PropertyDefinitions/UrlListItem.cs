/*
 * Defines a URL-typed list item that adds no settings of its own: the base is fixed to the Url
 * data type and the copy constructor leaves all copying to the base. AsReadOnly captures Type and
 * Format in a private class, which turns back into a writable copy through
 * UrlListItemExtensions.AsWritable.
 */
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// See <seealso cref="IUrlListItem"/>.
/// </summary>
[GenerateReadOnly]
public sealed class UrlListItem : ListPropertyItem, IUrlListItem, IWritable
{
    public UrlListItem() : base(PropertyDataType.Url)
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public UrlListItem(IUrlListItem source) : base(source)
    {
        ArgumentNullException.ThrowIfNull(source, nameof(source));
    }

    /// <summary>
    /// Creates an immutable copy of the instance.
    /// </summary>
    public IUrlListItem AsReadOnly() => new ReadOnlyUrlListItem(this);

    #region IWritable

    object IWritable.AsReadOnly() => AsReadOnly();

    #endregion

    private sealed class ReadOnlyUrlListItem(IUrlListItem source) : IUrlListItem, IReadOnly
    {
        [JsonPropertyOrder(-100)]
        public PropertyDataType Type { get; } = source.Type;
        [JsonPropertyOrder(-96)]
        public string? Format { get; } = source.Format;

        #region IReadOnly

        object IReadOnly.AsWritable() => UrlListItemExtensions.AsWritable(this);

        #endregion
    }
}
