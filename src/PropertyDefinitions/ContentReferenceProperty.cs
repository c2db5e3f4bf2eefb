/*
 * Defines a content-reference property whose parameterless constructor fixes the type to
 * PropertyDataType.ContentReference and which adds two string lists, allowed and restricted types,
 * to the shared fields of ContentTypeProperty. Both constructors and both setters copy incoming
 * sequences into new lists, so each instance owns its lists. The public IList getters expose those
 * lists for in-place edits, while the interface getters wrap them read-only. AsReadOnly builds a
 * nested snapshot by reading this instance through its interface.
 */
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines a content reference property.
/// </summary>
[GenerateReadOnly(SuppressCopyConstructor = true)]
public sealed class ContentReferenceProperty
    : ContentTypeProperty, IContentReferenceProperty, IWritable
{
    /// <summary>
    /// Backing list for AllowedTypes; it is never null, because each constructor creates one and
    /// the setter rejects null.
    /// </summary>
    private List<string> _allowedTypes;
    private List<string> _restrictedTypes;

    /// <summary>
    /// Initializes a new instance of the <see cref="ContentReferenceProperty"/> class.
    /// </summary>
    public ContentReferenceProperty()
        : base(PropertyDataType.ContentReference)
    {
        // Both lists start empty, so a new property allows and restricts nothing until entries are
        // added.
        _allowedTypes = new List<string>();
        _restrictedTypes = new List<string>();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ContentReferenceProperty"/> class
    /// by copying the values from another <see cref="IContentReferenceProperty"/> instance.
    /// </summary>
    /// <param name="source">
    /// The source <see cref="IContentReferenceProperty"/> instance
    /// from which values are copied into the current instance.
    /// </param>
    public ContentReferenceProperty(IContentReferenceProperty source)
        : base(source)
    {
        ArgumentNullException.ThrowIfNull(source, nameof(source));

        // New lists are built from the source's items, so later edits to either instance's lists
        // do not reach the other.
        _allowedTypes = new List<string>(source.AllowedTypes);
        _restrictedTypes = new List<string>(source.RestrictedTypes);
    }

    #region IContentReferenceProperty Members

    /// <inheritdoc/>
    IReadOnlyList<string> IContentReferenceProperty.AllowedTypes
    {
        // AsReadOnly wraps the live list without copying it, so holders of the wrapper see later
        // Add or Remove calls. After the setter replaces the list, the old wrapper still shows the
        // previous list.
        get => _allowedTypes.AsReadOnly();
    }

    /// <inheritdoc/>
    [ContentTypeRestriction]
    public IList<string> AllowedTypes
    {
        // Returns the live list so callers can edit entries in place.
        get => _allowedTypes;
        // Null throws; any other sequence is copied, so the caller keeps its own collection.
        // Example: assigning a two-name array stores a new two-item list.
        set => _allowedTypes = new List<string>(
            value ?? throw new ArgumentNullException(nameof(value)));
    }

    /// <inheritdoc/>
    IReadOnlyList<string> IContentReferenceProperty.RestrictedTypes
    {
        get => _restrictedTypes.AsReadOnly();
    }

    /// <inheritdoc/>
    [ContentTypeRestriction]
    public IList<string> RestrictedTypes
    {
        get => _restrictedTypes;
        set => _restrictedTypes = new List<string>(
            value ?? throw new ArgumentNullException(nameof(value)));
    }

    #endregion

    /// <summary>
    /// Converts the <see cref="ContentReferenceProperty"/> instance into
    /// a <see cref="IContentReferenceProperty"/> instance.
    /// </summary>
    /// <returns>
    /// A <see cref="IContentReferenceProperty"/> instance that is read-only.
    /// </returns>
    public IContentReferenceProperty AsReadOnly()
    {
        // The snapshot reads this instance through IContentReferenceProperty, so it receives
        // read-only wrappers rather than the mutable lists.
        return new ReadOnlyContentReferenceProperty(this);
    }

    object IWritable.AsReadOnly() => AsReadOnly();

    private sealed class ReadOnlyContentReferenceProperty
        : IContentReferenceProperty, IReadOnly
    {
        public ReadOnlyContentReferenceProperty(
            IContentReferenceProperty source)
        {
            AllowedTypes = source.AllowedTypes;
            RestrictedTypes = source.RestrictedTypes;
            Type = source.Type;
            Format = source.Format;
            DisplayName = source.DisplayName;
            Description = source.Description;
            Localized = source.Localized;
            Required = source.Required;
            Group = source.Group;
            SortOrder = source.SortOrder;
            Editor = source.Editor;
            EditorSettings = source.EditorSettings;
        }

        public IReadOnlyList<string> AllowedTypes
        {
            get;
        }

        public IReadOnlyList<string> RestrictedTypes
        {
            get;
        }

        /// <summary>
        /// Negative order values place these shared fields ahead of AllowedTypes and
        /// RestrictedTypes, which keep the default order of 0.
        /// </summary>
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

        [JsonPropertyOrder(-94)]
        public string DisplayName
        {
            get;
        }

        [JsonPropertyOrder(-92)]
        public string Description
        {
            get;
        }

        [JsonPropertyOrder(-90)]
        public bool Localized
        {
            get;
        }
        
        [JsonPropertyOrder(-85)]
        public bool Required
        {
            get;
        }

        [JsonPropertyOrder(-80)]
        public string Group
        {
            get;
        }

        [JsonPropertyOrder(-75)]
        public int SortOrder
        {
            get;
        }

        [JsonPropertyOrder(-70)]
        public string Editor
        {
            get;
        }

        [JsonPropertyOrder(-69)]
        public IEditorSettingsDictionary EditorSettings
        {
            get;
        }

        /// <summary>
        /// This call cannot reach the explicit implementation, so it resolves to an AsWritable
        /// extension instead of recursing.
        /// </summary>
        object IReadOnly.AsWritable() => this.AsWritable();
    }
}
