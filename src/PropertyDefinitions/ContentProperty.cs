using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines a content value.
/// </summary>
[GenerateReadOnly(SuppressCopyConstructor = true)]
public sealed partial class ContentProperty : ContentTypeProperty, IContentProperty, IWritable
{
    /// <summary>
    /// Owned copies, never shared with callers; an empty list is the starting value, and null is
    /// rejected by the setters.
    /// </summary>
    private List<string> _allowedTypes;
    private List<string> _restrictedTypes;

    /// <summary>
    /// Handles JSON deserialization for <see cref="ContentProperty"/>.
    /// </summary>
    public ContentProperty() : base(PropertyDataType.Content)
    {
        _allowedTypes = new();
        _restrictedTypes = new();
    }

    /// <summary>
    /// Initialize a copy of the specified instance of <see cref="ContentProperty"/>.
    /// </summary>
    public ContentProperty(IContentProperty source) : base(source)
    {
        ArgumentNullException.ThrowIfNull(source);

        // New lists are built from the source, so editing this copy leaves the source unchanged.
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
    /// Read-only wrapper over the same list: later changes through AllowedTypes show here, but
    /// callers of the interface cannot add or remove.
    /// </summary>
    IReadOnlyList<string> IContentProperty.AllowedTypes => _allowedTypes.AsReadOnly();

    IReadOnlyList<string> IContentProperty.RestrictedTypes => _restrictedTypes.AsReadOnly();

    /// <summary>
    /// Creates an immutable copy of the instance.
    /// </summary>
    public IContentProperty AsReadOnly() => new ReadOnlyContentProperty(this);

    #region IWritable

    object IWritable.AsReadOnly() => AsReadOnly();

    #endregion

    /// <summary>
    /// The type lists are the read-only wrappers the source hands out.
    /// </summary>
    private sealed class ReadOnlyContentProperty(IContentProperty source) : IContentProperty, IReadOnly
    {
        public IReadOnlyList<string>? AllowedTypes { get; } = source.AllowedTypes;
        public IReadOnlyList<string>? RestrictedTypes { get; } = source.RestrictedTypes;
        [JsonPropertyOrder(-100)]
        public PropertyDataType Type { get; } = source.Type;
        [JsonPropertyOrder(-96)]
        public string? Format { get; } = source.Format;
        [JsonPropertyOrder(-94)]
        public string? DisplayName { get; } = source.DisplayName;
        [JsonPropertyOrder(-92)]
        public string? Description { get; } = source.Description;
        [JsonPropertyOrder(-90)]
        public bool Localized { get; } = source.Localized;
        [JsonPropertyOrder(-85)]
        public bool Required { get; } = source.Required;
        [JsonPropertyOrder(-80)]
        public string? Group { get; } = source.Group;
        [JsonPropertyOrder(-75)]
        public int SortOrder { get; } = source.SortOrder;
        [JsonPropertyOrder(-70)]
        public string? Editor { get; } = source.Editor;
        [JsonPropertyOrder(-69)]
        public IEditorSettingsDictionary? EditorSettings { get; } = source.EditorSettings;

        #region IReadOnly

        /// <summary>
        /// Returns a new writable copy of this snapshot.
        /// </summary>
        object IReadOnly.AsWritable() => ContentPropertyExtensions.AsWritable(this);

        #endregion
    }
}
