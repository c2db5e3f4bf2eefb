using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Represents a item to be used in list of content reference.
/// </summary>
[GenerateReadOnly(SuppressCopyConstructor = true)]
public sealed partial class ContentReferenceListItem : ListPropertyItem, IContentReferenceListItem, IWritable
{
    /// <summary>
    /// Kept as private lists so that assigning a collection stores a copy and the caller keeps no
    /// reference into this item.
    /// </summary>
    private List<string> _allowedTypes;
    private List<string> _restrictedTypes;

    /// <summary>
    /// Initialize a new instance of <see cref="ContentReferenceListItem"/>.
    /// </summary>
    public ContentReferenceListItem() : base(PropertyDataType.ContentReference)
    {
        _allowedTypes = new();
        _restrictedTypes = new();
    }

    /// <summary>
    /// Initialize a copy of the specified instance of <see cref="ContentReferenceListItem"/>.
    /// </summary>
    public ContentReferenceListItem(IContentReferenceListItem source) : base(source)
    {
        // Checked before reading the lists; both are copied so the new item shares no list with
        // the source.
        ArgumentNullException.ThrowIfNull(source);

        _allowedTypes = new(source.AllowedTypes);
        _restrictedTypes = new(source.RestrictedTypes);
    }

    /// <summary>
    /// A list of allowed content type identifiers.
    /// </summary>
    [ContentTypeRestriction]
    public IList<string> AllowedTypes 
    { 
        get => _allowedTypes; 
        // Null is rejected rather than stored, so the getter never returns null; any other list is
        // copied.
        set => _allowedTypes = new(value ?? throw new ArgumentNullException(nameof(value))); 
    }

    /// <summary>
    /// A list of restricted content type identifiers.
    /// </summary>
    [ContentTypeRestriction]
    public IList<string> RestrictedTypes 
    { 
        get => _restrictedTypes;
        set => _restrictedTypes = new(value ?? throw new ArgumentNullException(nameof(value))); 
    }

    /// <summary>
    /// The interface exposes the same list wrapped read-only, so readers see current contents
    /// without being able to modify them.
    /// </summary>
    IReadOnlyList<string> IContentReferenceListItem.AllowedTypes => _allowedTypes.AsReadOnly();

    IReadOnlyList<string> IContentReferenceListItem.RestrictedTypes => _restrictedTypes.AsReadOnly();

    /// <summary>
    /// Creates an immutable copy of the instance.
    /// </summary>
    public IContentReferenceListItem AsReadOnly() => new ReadOnlyContentReferenceListItem(this);

    #region IWritable

    object IWritable.AsReadOnly() => AsReadOnly();

    #endregion

    /// <summary>
    /// The type lists are the read-only wrappers the source hands out.
    /// </summary>
    private sealed class ReadOnlyContentReferenceListItem(IContentReferenceListItem source) : IContentReferenceListItem, IReadOnly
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
        object IReadOnly.AsWritable() => ContentReferenceListItemExtensions.AsWritable(this);

        #endregion
    }
}
