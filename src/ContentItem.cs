using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Text.Json.Serialization;
using Dalnonix.Cms.OpenApi;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models;

/// <summary>
/// A generic content item container for a particular content type, identified by a unique content key, culture and content item published version.
/// </summary>
/// <remarks>
/// This type is immutable when only referenced by its <see cref="IContentItem"/> interface.
/// </remarks>
[GenerateReadOnly(SuppressCopyConstructor = true, GeneratedBaseClass = true)]
[DebuggerDisplay("[{Key}] {DisplayName}")]
public class ContentItem : ContentData, IContentItem, IWritable
{
   /// <summary>
   /// Key, Locale and Version live only in this reference, so the identity of the item is held in
   /// one place. The field is readonly, but the Locale and Version init accessors replace it with a
   /// modified copy during object initialization.
   /// </summary>
   private readonly ContentReference _reference;

   /// <summary>
   /// Initializes a new instance of the <see cref="ContentItem"/> class.
   /// </summary>
   public ContentItem(string contentType)
     : this(contentType, ContentKey.New())
   {
   }

   /// <summary>
   /// Initializes a new instance of the <see cref="ContentItem"/> class .
   /// </summary>
   public ContentItem(
     string contentType,
     string key)
      : this(contentType, key, string.Empty, string.Empty)
   {
   }

   /// <summary>
   /// Initializes a new instance of the <see cref="ContentItem"/> class .
   /// </summary>
   public ContentItem(
     string contentType,
     string key,
     string locale)
      : this(contentType, key, locale, string.Empty)
   {
   }

   /// <summary>
   /// Initializes a new instance of the <see cref="ContentItem"/> class .
   /// </summary>
   public ContentItem(
     string contentType,
     string key,
     string locale,
     string container)
   {
      ArgumentNullException.ThrowIfNull(key, nameof(key));
      ArgumentNullException.ThrowIfNull(contentType, nameof(contentType));
      ArgumentNullException.ThrowIfNull(locale, nameof(locale));
      ArgumentNullException.ThrowIfNull(container, nameof(container));

      // Version is left unset at construction, so it stays whatever ContentReference defaults it
      // to until an object initializer sets the Version property.
      _reference = new ContentReference(key, locale);

      ContentType = contentType;
      Container = container;
      // DisplayName starts as the key so that the Required and MaxLength rules pass on a fresh
      // item; callers are expected to overwrite it.
      DisplayName = _reference.Key;
      LastModifiedBy = "";
   }

   /// <summary>
   /// Initializes a new instance of the <see cref="ContentItem"/> class .
   /// </summary>
   public ContentItem(IContentType contentType)
     : this(contentType, ContentKey.New())
   {
   }

   /// <summary>
   /// Initializes a new instance of the <see cref="ContentItem"/> class .
   /// </summary>
   public ContentItem(IContentType contentType, string key)
      : this(contentType, key, string.Empty)
   {
   }

   /// <summary>
   /// Initializes a new instance of the <see cref="ContentItem"/> class .
   /// </summary>
   public ContentItem(
     IContentType contentType,
     string key,
     string locale)
      : this(contentType, key, locale, string.Empty)
   {
   }

   /// <summary>
   /// Initializes a new instance of the <see cref="ContentItem"/> class .
   /// </summary>
   public ContentItem(IContentType contentType, string key, string locale, string container)
      : base(contentType)
   {
      ArgumentNullException.ThrowIfNull(key, nameof(key));
      ArgumentNullException.ThrowIfNull(contentType, nameof(contentType));
      ArgumentNullException.ThrowIfNull(locale, nameof(locale));
      ArgumentNullException.ThrowIfNull(container, nameof(container));

      // This overload takes the content type key from IContentType and passes the type itself to
      // the base constructor. The other overloads that take a string content type never call a
      // base constructor with it.
      _reference = new ContentReference(key, locale);

      ContentType = contentType.Key;
      Container = container;
      DisplayName = _reference.Key;
      LastModifiedBy = "";
   }
   /// <summary>
   /// Initializes a new instance of the <see cref="ContentItem"/> class .
   /// </summary>
   /// <exception cref="ArgumentNullException"></exception>
   public ContentItem(IContentMetadata metadata)
   {
      ArgumentNullException.ThrowIfNull(metadata, nameof(metadata));

      // Metadata carries no locale or version, so this reference holds only the key. Published,
      // Status, RouteSegment and similar fields keep their default values.
      _reference = new ContentReference(metadata.Key);

      ContentType = metadata.ContentType;
      DisplayName = metadata.Key;
      LastModifiedBy = string.Empty;
      Container = metadata.Container;
      Owner = metadata.Owner;
   }

   /// <summary>
   /// Initializes a new instance of the <see cref="ContentItem"/> class by copying a <see cref="IContentItem"/> instance.
   /// </summary>
   public ContentItem(IContentItem source) : base(source)
   {
      ArgumentNullException.ThrowIfNull(source, nameof(source));

      // Reuses the source reference as a whole, so the copy keeps the same Key, Locale and
      // Version, including a null Version.
      _reference = source.GetReference();

      ContentType = source.ContentType;
      DisplayName = source.DisplayName;
      Published = source.Published;
      Expired = source.Expired;
      Status = source.Status;
      DelayPublishUntil = source.DelayPublishUntil;
      LastModified = source.LastModified;
      LastModifiedBy = source.LastModifiedBy;
      Container = source.Container;
      Owner = source.Owner;
      RouteSegment = source.RouteSegment;
   }

   /// <inheritdoc />
   [Required(AllowEmptyStrings = false, ErrorMessage = "The content key is required.")]
   [ContentKey]
   public string Key => _reference.Key;

   /// <inheritdoc />
   [Locale]
   public string Locale
   {
      get => _reference.Locale;
      // The with expression copies the record and changes only Locale, leaving Key and Version as
      // they were. Because this is init only, the locale can change only while the object is being
      // constructed.
      init => _reference = _reference with { Locale = value };
   }

   /// <inheritdoc />
   public string Version
   {
      get => _reference.Version;
      init => _reference = _reference with { Version = value };
   }

   /// <inheritdoc />
   public string ContentType { get; init; }

   /// <inheritdoc />
   [Required(AllowEmptyStrings = false, ErrorMessage = "The content display name is required.")]
   [MaxLength(255, ErrorMessage = "The content display name must be a string with a maximum length of 255 characters.")]
   public string DisplayName { get; set; }

   /// <inheritdoc />
   public DateTimeOffset? Published { get; set; }

   /// <inheritdoc />
   [GreaterThan(nameof(ContentItem.Published), ErrorMessage = "The expired timestamp cannot pre-date the published timestamp.")]
   public DateTimeOffset? Expired { get; set; }

   /// <inheritdoc />
   public VersionStatus Status { get; set; }


   /// <inheritdoc />
   [DelayPublishStatusCheck]
   public DateTimeOffset? DelayPublishUntil { get; set; }

   /// <inheritdoc />
   public new DateTimeOffset LastModified { get; init; }

   /// <inheritdoc />
   public string LastModifiedBy { get; init; }

   /// <inheritdoc />
   [ContentKey]
   [OpenApiMetadata(ReadOnly = false)]
   public string Container { get; init; }

   /// <inheritdoc />
   [ContentKey]
   [OpenApiMetadata(ReadOnly = false)]
   public string Owner { get; init; }

   /// <inheritdoc />
   [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
   [MaxLength(255, ErrorMessage = "The route segment must be a string with a maximum length of 255 characters.")]
   public string RouteSegment { get; set; }

   /// <inheritdoc />
   /// <remarks>
   /// Overrides the default <see cref="IContentItem.GetReference"/> to support mutable copies.
   /// </remarks>
   public new ContentReference GetReference() => _reference;

   /// <inheritdoc />
   public new IContentItem AsReadOnly() => new ReadOnlyContentItem(this);

   /// <inheritdoc />
   object IWritable.AsReadOnly() => AsReadOnly();

   /// <summary>
   /// This is a snapshot. Scalar values are copied once, so later edits to the writable item do not
   /// show through it. Properties is copied by reference only, so any change to that dictionary is
   /// still visible.
   /// </summary>
   [DebuggerDisplay("[{Key}] {DisplayName}")]
   private sealed class ReadOnlyContentItem : IContentItem, IReadOnly
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="ReadOnlyContentItem"/> class by copying instance of <see cref="IContentItem"/>.
      /// </summary>
      public ReadOnlyContentItem(IContentItem source)
      {
         Key = source.Key;
         Locale = source.Locale;
         Version = source.Version;
         ContentType = source.ContentType;
         DisplayName = source.DisplayName;
         Published = source.Published;
         Expired = source.Expired;
         Status = source.Status;
         DelayPublishUntil = source.DelayPublishUntil;
         LastModifiedBy = source.LastModifiedBy;
         Container = source.Container;
         Owner = source.Owner;
         RouteSegment = source.RouteSegment;
         // This is a shared reference, not a copy, so the read-only view shares one property
         // dictionary with its source.
         Properties = source.Properties;
         LastModified = source.LastModified;
      }

      /// <inheritdoc />
      [ContentKey]
      public string Key { get; }

      /// <inheritdoc />
      [Locale]
      public string Locale { get; }

      /// <inheritdoc />
      public string? Version { get; }

      /// <inheritdoc />
      public string ContentType { get; }

      /// <inheritdoc />
      public string DisplayName { get; }

      /// <inheritdoc />
      public DateTimeOffset? Published { get; }

      /// <inheritdoc />
      public DateTimeOffset? Expired { get; }

      /// <inheritdoc />
      public VersionStatus Status { get; }

      /// <inheritdoc />
      public DateTimeOffset? DelayPublishUntil { get; }

#pragma warning disable CS0108 // Member hides inherited member; missing new keyword
                              /// <inheritdoc />
      public string LastModifiedBy { get; }
#pragma warning restore CS0108 // Member hides inherited member; missing new keyword

      /// <inheritdoc />
      [ContentKey]
      public string Container { get; }

      /// <inheritdoc />
      [ContentKey]
      public string Owner { get; }

      /// <inheritdoc />
      [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
      public string RouteSegment { get; }

      /// <inheritdoc />
      public IContentPropertyDictionary Properties { get; }

      /// <inheritdoc />
      public new DateTimeOffset LastModified { get; }

      /// <inheritdoc />
      object IReadOnly.AsWritable() => this.AsWritable();
   }
}
