using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Represents a item to be used in list of content type.
/// </summary>
[GenerateReadOnly(SuppressCopyConstructor = true)]
public sealed partial class ContentListItem : ListPropertyItem, IContentListItem, IWritable
{
    /// <summary>
    /// Both lists are owned by this instance; the setters and the copy constructor copy their
    /// input, so later changes to a caller's list never reach this item.
    /// </summary>
    private List<string> _allowedTypes;
    private List<string> _restrictedTypes;

    /// <summary>
    /// Initialize a new instance of <see cref="ContentListItem"/>.
    /// </summary>
    public ContentListItem() : base(PropertyDataType.Content)
    {
        _allowedTypes = new();
        _restrictedTypes = new();
    }

    /// <summary>
    /// Initialize a copy of the specified instance of <see cref="ContentListItem"/>.
    /// </summary>
    public ContentListItem(IContentListItem source) : base(source)
    {
        ArgumentNullException.ThrowIfNull(source);

        // Copies the source lists so the copy and the source can change independently.
        _allowedTypes = new(source.AllowedTypes);
        _restrictedTypes = new(source.RestrictedTypes);
    }

    /// <summary>
    /// A list of allowed content type identifiers.
    /// </summary>
    [ContentTypeRestriction]
    public IList<string> AllowedTypes { get => _allowedTypes; set => _allowedTypes = new(value ?? throw new ArgumentNullException(nameof(value))); }

    /// <summary>
    /// A list of restricted content type identifiers.
    /// </summary>
    [ContentTypeRestriction]
    public IList<string> RestrictedTypes { get => _restrictedTypes; set => _restrictedTypes = new(value ?? throw new ArgumentNullException(nameof(value))); }

    /// <summary>
    /// The interface view wraps the live list read-only, so it reflects later edits but cannot be
    /// used to change them.
    /// </summary>
    IReadOnlyList<string> IContentListItem.AllowedTypes => _allowedTypes.AsReadOnly();

    IReadOnlyList<string> IContentListItem.RestrictedTypes => _restrictedTypes.AsReadOnly();

    /// <summary>
    /// Creates an immutable copy of the instance.
    /// </summary>
    public IContentListItem AsReadOnly() => new ReadOnlyContentListItem(this);

    #region IWritable

    object IWritable.AsReadOnly() => AsReadOnly();

    #endregion

    /// <summary>
    /// The type lists are the read-only wrappers the source hands out.
    /// </summary>
    private sealed class ReadOnlyContentListItem(IContentListItem source) : IContentListItem, IReadOnly
    {
        [JsonPropertyOrder(-100)]
        public PropertyDataType Type { get; } = source.Type;
        [JsonPropertyOrder(-96)]
        public string? Format { get; } = source.Format;
        public IReadOnlyList<string>? AllowedTypes { get; } = source.AllowedTypes;
        public IReadOnlyList<string>? RestrictedTypes { get; } = source.RestrictedTypes;

        #region IReadOnly

        /// <summary>
        /// Returns a new writable copy of this snapshot.
        /// </summary>
        object IReadOnly.AsWritable() => ContentListItemExtensions.AsWritable(this);

        #endregion
    }
}
