/*
 * Holds the metadata of one content instance: its key, type, container, owner, creation and
 * deletion stamps, per-locale info and permissions. Through the class itself, the locales
 * dictionary and permission collection can be changed in place. Through IContentMetadata, the same
 * data comes back as read-only views. AsReadOnly reads this object through that interface into a
 * private type that has getters only. Every locale dictionary built here compares keys ordinal and
 * case-insensitively.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Text.Json.Serialization;
using Dalnonix.Cms.OpenApi;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models;

/// <summary>
/// A container for content metadata representing a content instance.  Typically used when filtering and sorting search results.
/// </summary>
/// <remarks>
/// This type is immutable when only referenced by its <see cref="IContentMetadata"/> interface.
/// </remarks>
[GenerateReadOnly(SuppressCopyConstructor = true)]
[DebuggerDisplay("{Key}")]
public class ContentMetadata : IContentMetadata, IWritable
{
   /// <summary>
   /// Backing store for both Locales views; it is created in every constructor and replaced only by
   /// the Locales init accessor.
   /// </summary>
   private readonly Dictionary<string, ContentLocaleInfo> _locales;
   private readonly PermissionCollection _permissions;

   /// <inheritdoc />
   public ContentMetadata(string contentType)
     : this(ContentKey.New(), contentType)
   {
   }

   /// <summary>
   /// Initializes a new instance of the <see cref="ContentMetadata"/> class.
   /// </summary>
   [JsonConstructor]
   public ContentMetadata(string key, string contentType)
   {
      Key = key;
      ContentType = contentType;
      Created = DateTimeOffset.MinValue;
      CreatedBy = string.Empty;

      // Locale keys ignore case, so "en-US" and "EN-us" address the same entry.
      _locales = new Dictionary<string, ContentLocaleInfo>(StringComparer.OrdinalIgnoreCase);
      _permissions = new PermissionCollection();
   }

   /// <summary>
   /// Initializes a new instance of the <see cref="ContentMetadata"/> class by copying an <see cref="IContentMetadata"/> instance.
   /// </summary>
   public ContentMetadata(IContentMetadata source)
   {
      Key = source.Key;
      ContentType = source.ContentType;
      Container = source.Container;
      HasItems = source.HasItems;
      Owner = source.Owner;
      Created = source.Created;
      CreatedBy = source.CreatedBy;
      Deleted = source.Deleted;
      DeletedBy = source.DeletedBy;

      // Rebuilds a case-insensitive dictionary from the source's read-only view. If a source holds
      // two keys that differ only by case, this constructor throws ArgumentException.
      _locales = new Dictionary<string, ContentLocaleInfo>(source.Locales, StringComparer.OrdinalIgnoreCase);
      _permissions = new PermissionCollection(source.Permissions);
   }

   /// <inheritdoc />
   [ContentKey]
   public string Key { get; }

   /// <inheritdoc />
   public string ContentType { get; }

   /// <inheritdoc />
   [ContentKey]
   public string Container { get; set; }

   /// <inheritdoc />
   public bool HasItems { get; init; }


   /// <inheritdoc />
   [ContentKey]
   public string Owner { get; set; }

   /// <inheritdoc />
   [OpenApiMetadata(ReadOnly = true)]
   public IDictionary<string, ContentLocaleInfo> Locales
   {
      // Returns the live field, so edits made through this property change this instance.
      get => _locales;
      // Copies the given entries rather than keeping the caller's dictionary, so later changes to
      // that dictionary do not show here. The copy is re-keyed case-insensitively, and null
      // throws.
      init => _locales = new Dictionary<string, ContentLocaleInfo>(value ?? throw new ArgumentNullException(nameof(value)), StringComparer.OrdinalIgnoreCase);
   }

   /// <inheritdoc />
   IReadOnlyDictionary<string, ContentLocaleInfo> IContentMetadata.Locales => new ReadOnlyDictionary<string, ContentLocaleInfo>(new Dictionary<string, ContentLocaleInfo>(_locales, StringComparer.OrdinalIgnoreCase));

   /// <inheritdoc />
   public DateTimeOffset Created { get; init; }

   /// <inheritdoc />
   public string CreatedBy { get; init; }

   /// <inheritdoc />
   public DateTimeOffset? Deleted { get; init; }

   /// <inheritdoc />
   public string? DeletedBy { get; init; }

   /// <inheritdoc />
   public PermissionCollection Permissions
   {
      get => _permissions;
      // Unlike Locales, the given collection is stored as is, so this instance and the caller
      // share it.
      init => _permissions = value ?? throw new ArgumentNullException(nameof(value));
   }

   /// <inheritdoc />
   [EditorBrowsable(EditorBrowsableState.Never)]
   [DebuggerBrowsable(DebuggerBrowsableState.Never)]
   IPermissionCollection IContentMetadata.Permissions => _permissions.AsReadOnly();

   /// <inheritdoc />
   public IContentMetadata AsReadOnly() => new ReadOnlyContentMetadata(this);

   /// <inheritdoc />
   object IWritable.AsReadOnly() => AsReadOnly();

   [DebuggerDisplay("{Key}")]
   private sealed class ReadOnlyContentMetadata : IContentMetadata, IReadOnly
   {
      /// <summary>
      /// Reads every value through IContentMetadata, so for a ContentMetadata source the Locales
      /// and Permissions taken here are the interface's read-only views, not the writable members.
      /// </summary>
      public ReadOnlyContentMetadata(IContentMetadata source)
      {
         Key = source.Key;
         ContentType = source.ContentType;
         // For a ContentMetadata source this is a fresh copy made by the interface getter, so
         // later edits to the writable instance's locales do not reach this snapshot.
         Locales = source.Locales;
         Container = source.Container;
         HasItems = source.HasItems;
         Owner = source.Owner;
         Created = source.Created;
         CreatedBy = source.CreatedBy;
         Deleted = source.Deleted;
         DeletedBy = source.DeletedBy;
         Permissions = source.Permissions;
      }

      /// <inheritdoc />
      [ContentKey]
      public string Key { get; }

      /// <inheritdoc/>
      public string ContentType { get; }

      /// <inheritdoc />
      public IReadOnlyDictionary<string, ContentLocaleInfo> Locales { get; }

      /// <inheritdoc />
      [ContentKey]
      public string Container { get; }

      /// <inheritdoc />
      public bool HasItems { get; }

      /// <inheritdoc />
      [ContentKey]
      public string Owner { get; }

      /// <inheritdoc />
      public DateTimeOffset Created { get; }

      /// <inheritdoc />
      public string CreatedBy { get; }

      /// <inheritdoc />
      public DateTimeOffset? Deleted { get; }

      /// <inheritdoc />
      public string DeletedBy { get; }

      /// <inheritdoc />
      public IPermissionCollection Permissions { get; }

      /// <inheritdoc />
      object IReadOnly.AsWritable() => this.AsWritable();

   }
}
