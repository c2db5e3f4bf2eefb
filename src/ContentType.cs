/*
 * Holds one editable content type definition and hands out read-only views of it. The property
 * dictionary and the allowed-type and extension sets are rebuilt by the init setters and the copy
 * constructor so that their keys compare ignoring case. Reading through IContentType yields fresh
 * snapshots in which each writable property definition is turned read-only, while the copy
 * constructor turns read-only definitions back into writable ones. After JSON deserialization,
 * entries with null values are removed from the properties. Nested types check the media file
 * extensions against the base type and capture a read-only snapshot.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;
using Dalnonix.Cms.Preview1.Content.Models.Json;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content.Models;

[Dalnonix.Cms.GenerateReadOnly(SuppressCopyConstructor = true)]
[DebuggerDisplay("{Key}")]
public class ContentType : IContentType, IJsonOnDeserialized, IWritable
{
    /// <summary>
    /// Keyed ignoring case, so "Title" and "title" name the same property; both constructors and
    /// the init setter keep this comparer.
    /// </summary>
    private Dictionary<string, PropertyDefinitions.ContentTypeProperty> _properties;
    private HashSet<string> _mayContainTypes;
    private HashSet<string> _mediaFileExtensions;
    /// <summary>
    /// Usage and feature values compare ignoring case by their own equality, so "instance" and
    /// "INSTANCE" count as one member.
    /// </summary>
    private HashSet<ContentTypeUsage> _usage;
    private HashSet<ContentTypeFeature> _features;
    private PermissionCollection _permissions;

    /// <summary>
    /// Defaults the base type to Page.
    /// </summary>
    public ContentType(string key)
        : this(key, ContentBaseType.Page)
    { }

    /// <summary>
    /// JSON binds key and base type through this constructor and then assigns the other members
    /// through their setters; until then every string is empty rather than null, every collection
    /// is empty and SortOrder is 0.
    /// </summary>
    [JsonConstructor]
    public ContentType(string key, ContentBaseType baseType)
    {
        this.Key = key;
        this.DisplayName = string.Empty;
        this.Description = string.Empty;
        this.BaseType = baseType;
        this.Source = string.Empty;
        this.Created = DateTimeOffset.MinValue;
        this.LastModified = DateTimeOffset.MinValue;
        this.LastModifiedBy = string.Empty;
        this._properties = new Dictionary<string, PropertyDefinitions.ContentTypeProperty>(StringComparer.OrdinalIgnoreCase);
        this._features = new HashSet<ContentTypeFeature>();
        this._mayContainTypes = new HashSet<string>();
        this._mediaFileExtensions = new HashSet<string>();
        this._usage = new HashSet<ContentTypeUsage>();
        // Permissions always start empty here; the copy constructor copies the source's.
        this._permissions = new PermissionCollection(null);
    }

    /// <summary>
    /// Accepts any IContentType, including a read-only snapshot, and builds new sets and a new
    /// dictionary, so adding to or removing from this copy's collections leaves the source's
    /// collections unchanged.
    /// </summary>
    public ContentType(IContentType contentType)
    {
        ArgumentNullException.ThrowIfNull(contentType, nameof(contentType));

        this.Key = contentType.Key;
        this.DisplayName = contentType.DisplayName;
        this.Description = contentType.Description;
        this.BaseType = contentType.BaseType;
        this.Source = contentType.Source;
        this.SortOrder = contentType.SortOrder;
        this.Created = contentType.Created;
        this.LastModified = contentType.LastModified;
        this.LastModifiedBy = contentType.LastModifiedBy;
        // ToDictionary throws ArgumentException if the source has two keys that differ only by
        // case, for example "Title" and "title", because the comparer treats them as one key.
        this._properties = contentType.Properties
                                .ToDictionary(
                                    keySelector: x => x.Key,
                                    elementSelector: x =>
                                    {
                                        // Read-only definitions are turned writable. Any other
                                        // value goes in as the same instance the source holds, and
                                        // a value that is not a ContentTypeProperty makes the cast
                                        // throw InvalidCastException.
                                        if (x.Value is IReadOnly r)
                                        {
                                            return (PropertyDefinitions.ContentTypeProperty)r.AsWritable();
                                        }
                                        return (PropertyDefinitions.ContentTypeProperty)x.Value;
                                    },
                                    comparer: StringComparer.OrdinalIgnoreCase
                                );
        // Type keys and extensions compare ignoring case, as in the init setters.
        this._mayContainTypes = contentType.MayContainTypes.ToHashSet(StringComparer.OrdinalIgnoreCase);
        this._mediaFileExtensions = contentType.MediaFileExtensions.ToHashSet(StringComparer.OrdinalIgnoreCase);
        this._usage = contentType.Usage.ToHashSet();
        this._features = contentType.Features.ToHashSet();
        this._permissions = new PermissionCollection(contentType.Permissions);
    }

    /// <inheritdoc />
    [Required(AllowEmptyStrings = false, ErrorMessage = "The content type key is required.")]
    [MaxLength(50, ErrorMessage = "The content type key must be a string with a maximum length of '50'.")]
    public string Key { get; }

    /// <inheritdoc />
    [MaxLength(50, ErrorMessage = "The content type display name must be a string with a maximum length of '50'.")]
    public string DisplayName
    {
        get;
        set;
    }

    /// <inheritdoc />
    [MaxLength(255, ErrorMessage = "The content type description must be a string with a maximum length of '255'.")]
    public string Description
    {
        get;
        set;
    }

    /// <inheritdoc />
    [ContentBaseTypeValidation(AllowEmptyTypes = false, AllowUnknownTypes = true,
        ErrorMessage = "The content type base type must be provided and have a maximum length of '50'.")]
    public ContentBaseType BaseType { get; }

    /// <inheritdoc />
    [JsonConverter(typeof(NullToEmptyStringConverter))]
    public string Source { get; init; }

    /// <inheritdoc />
    public int SortOrder
    {
        get;
        set;
    }

    /// <inheritdoc cref="IContentType.Features" />
    public ICollection<ContentTypeFeature> Features
    {
        get
        {
            return _features;
        }
        init
        {
            // A null collection throws. ToHashSet drops duplicates, so passing Routing twice
            // stores one entry.
            _features = value?.ToHashSet() ?? throw new ArgumentNullException(nameof(value));
        }
    }

    /// <inheritdoc cref="IContentType.Usage" />
    public ICollection<ContentTypeUsage> Usage
    {
        get
        {
            return _usage;
        }
        init
        {
            // Same rule as Features: null throws and repeated values collapse to one entry.
            _usage = value?.ToHashSet() ?? throw new ArgumentNullException(nameof(value));
        }
    }

    /// <inheritdoc cref="IContentType.MayContainTypes" />
    [KeyListValidation(MaximumKeyLength = 50)]
    [SingleWildcard]
    public ICollection<string> MayContainTypes
    {
        get
        {
            return _mayContainTypes;
        }
        init
        {
            // Keeps the first of keys that differ only by case: ["Article", "article"] stores only
            // "Article".
            _mayContainTypes = value?.ToHashSet(StringComparer.OrdinalIgnoreCase)
                                    ?? throw new ArgumentNullException(nameof(value));
        }
    }

    /// <inheritdoc />
    [MediaFileExtensionsValidation]
    public ICollection<string> MediaFileExtensions
    {
        get
        {
            return _mediaFileExtensions;
        }
        init
        {
            // Like MayContainTypes, ".JPG" and ".jpg" collapse to the first one given.
            _mediaFileExtensions = value?.ToHashSet(StringComparer.OrdinalIgnoreCase)
                                        ?? throw new ArgumentNullException(nameof(value));
        }
    }

    /// <inheritdoc />
    public DateTimeOffset Created { get; init; }

    /// <inheritdoc />
    public string LastModifiedBy { get; init; }

    /// <inheritdoc />
    public DateTimeOffset LastModified { get; init; }

    /// <inheritdoc />
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IEnumerable<ContentTypeFeature> IContentType.Features => _features.ToReadOnlySet();

    /// <inheritdoc />
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IEnumerable<string> IContentType.MayContainTypes
        => _mayContainTypes.ToReadOnlySet(StringComparer.OrdinalIgnoreCase);

    /// <inheritdoc />
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IEnumerable<string> IContentType.MediaFileExtensions
        => _mediaFileExtensions.ToReadOnlySet(StringComparer.OrdinalIgnoreCase);

    /// <inheritdoc />
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IEnumerable<ContentTypeUsage> IContentType.Usage => _usage.ToReadOnlySet();

    /// <inheritdoc />
    [PropertyKeyValidation]
    [JsonPropertyOrder(100)]
    public IDictionary<string, PropertyDefinitions.ContentTypeProperty> Properties
    {
        get
        {
            return _properties;
        }
        init
        {
            // A null dictionary throws instead of leaving the field null.
            if (value is null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            // Reversing before DistinctBy keeps the last entry among keys differing only by case;
            // for example "Title"=A then "title"=B keeps only "title"=B. Reversing again restores
            // the order of the entries.
            _properties = new Dictionary<string, PropertyDefinitions.ContentTypeProperty>(
                value.Reverse().DistinctBy(x => x.Key, StringComparer.OrdinalIgnoreCase).Reverse(),
                StringComparer.OrdinalIgnoreCase);
        }
    }

    /// <inheritdoc />
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IReadOnlyDictionary<string, IContentTypeProperty> IContentType.Properties
        => new ReadOnlyDictionary<string, IContentTypeProperty>(
            dictionary: _properties.ToDictionary(
                keySelector: x => x.Key,
                elementSelector: x =>
                {
                    // Each read of IContentType.Properties builds a new dictionary, so an earlier
                    // snapshot does not show later additions or removals. Writable definitions are
                    // converted with AsReadOnly and other values are passed through unchanged.
                    if (x.Value is IWritable w)
                    {
                        return (IContentTypeProperty)w.AsReadOnly();
                    }
                    return x.Value;
                },
                comparer: StringComparer.OrdinalIgnoreCase
            ));

    /// <inheritdoc />
    public PermissionCollection Permissions
    {
        get
        {
            return _permissions;
        }
        init
        {
            // Null is rejected so that the read-only view can always call AsReadOnly on the
            // collection.
            _permissions = value ?? throw new ArgumentNullException(nameof(value));
        }
    }

    /// <inheritdoc />
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    IPermissionCollection IContentType.Permissions => _permissions.AsReadOnly();

    /// <summary>
    /// A JSON property map entry such as "title": null deserializes to a null value. Those entries
    /// are dropped here so the rest of the class never meets a null definition.
    /// </summary>
    void IJsonOnDeserialized.OnDeserialized()
    {
        // The keys are collected into a list first so that the removals run after the dictionary
        // has been fully enumerated.
        foreach (var key in _properties.Where(x => x.Value == null)
                                        .Select(x => x.Key)
                                        .ToList())
        {
            _properties.Remove(key);
        }
    }

    /// <inheritdoc />
    public IContentType AsReadOnly() => new ReadOnlyContentType(this);

    /// <summary>
    /// Gives IWritable callers the same snapshot as the public AsReadOnly.
    /// </summary>
    object IWritable.AsReadOnly() => AsReadOnly();

    /// <summary>
    /// A null or empty extension collection always passes. A non-empty one must belong to a Media,
    /// Image or Video base type and must fit in 255 characters once joined.
    /// </summary>
    private class MediaFileExtensionsValidationAttribute : ValidationAttribute
    {
        private const int MediaFileExtensionsJoinedMaxLength = 255;

        private static readonly HashSet<ContentBaseType> MediaBaseTypes = new()
        {
            ContentBaseType.Media,
            ContentBaseType.Image,
            ContentBaseType.Video,
        };

        private static readonly string[] MemberNames = { nameof(MediaFileExtensions) };

        protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
        {
            if (value is ICollection<string> extensions
                && extensions.Count > 0)
            {
                // The attribute is placed on ContentType, so the validated object implements
                // IContentType and the cast holds.
                var instance = (IContentType)validationContext.ObjectInstance;

                if (!MediaBaseTypes.Contains(instance.BaseType))
                {
                    return new ValidationResult($"The content type '{instance.Key}' has a base type '{instance.BaseType}' that does not support assigning media file extensions.", MemberNames);
                }

                // Entries are trimmed, blanks are dropped and exact duplicates are removed before
                // joining. Distinct here is case-sensitive, so ["jpg", " jpg ", "JPG", ""] gives
                // "jpg,JPG", 7 characters.
                var joined = string.Join(
                                ",",
                                extensions.Select(x => x?.Trim())
                                            .Where(x => !string.IsNullOrEmpty(x))
                                            .Distinct()
                            );

                // The limit counts the separating commas as well as the extension text.
                if (joined.Length > MediaFileExtensionsJoinedMaxLength)
                {
                    return new ValidationResult("The content type '" + instance.Key + "' has a list of supported media file extensions that exceeds the max supported length.", MemberNames);
                }
            }

            return ValidationResult.Success;
        }
    }

    /// <summary>
    /// Copies every value from the source's IContentType view when it is constructed. For a
    /// ContentType source, Properties is the new dictionary that the explicit member builds, so
    /// properties added to the source afterwards do not appear here.
    /// </summary>
    [DebuggerDisplay("{Key}")]
    private sealed class ReadOnlyContentType : IContentType, IReadOnly
    {
        /// <summary>
        /// The values are read through the IContentType interface, so a ContentType source supplies
        /// its explicit read-only members and not its writable collections.
        /// </summary>
        public ReadOnlyContentType(IContentType source)
        {
            this.Key = source.Key;
            this.DisplayName = source.DisplayName;
            this.Description = source.Description;
            this.BaseType = source.BaseType;
            this.Source = source.Source;
            this.SortOrder = source.SortOrder;
            this.Features = source.Features;
            this.Usage = source.Usage;
            this.MayContainTypes = source.MayContainTypes;
            this.MediaFileExtensions = source.MediaFileExtensions;
            this.Created = source.Created;
            this.LastModified = source.LastModified;
            this.LastModifiedBy = source.LastModifiedBy;
            this.Properties = source.Properties;
            this.Permissions = source.Permissions;
        }

        /// <inheritdoc />
        public string Key { get; }

        /// <inheritdoc />
        public string DisplayName { get; }

        /// <inheritdoc />
        public string Description { get; }

        /// <inheritdoc />
        public ContentBaseType BaseType { get; }

        /// <inheritdoc />
        public string Source { get; }

        /// <inheritdoc />
        public int SortOrder { get; }

        /// <inheritdoc />
        public IEnumerable<ContentTypeFeature> Features { get; }

        /// <inheritdoc />
        public IEnumerable<ContentTypeUsage> Usage { get; }

        /// <inheritdoc />
        public IEnumerable<string> MayContainTypes { get; }

        /// <inheritdoc />
        public IEnumerable<string> MediaFileExtensions { get; }

        /// <inheritdoc />
        public DateTimeOffset Created { get; }

        /// <inheritdoc />
        public DateTimeOffset LastModified { get; }

        /// <inheritdoc />
        public string LastModifiedBy { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(100)]
        public IReadOnlyDictionary<string, IContentTypeProperty> Properties { get; }

        /// <inheritdoc />
        public IPermissionCollection Permissions { get; }

        /// <inheritdoc />
        object IReadOnly.AsWritable() => ContentTypeExtensions.AsWritable(this);
    }
}
