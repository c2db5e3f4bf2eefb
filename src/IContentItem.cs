using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models;

/// <summary>
/// Describes the content item record format/structure, a container for content data belonging to a specified content type, language (locale) and published version.
/// </summary>
public interface IContentItem : IContentData, IChangeTrackable
{
   /// <summary>
   /// The unique Content key identifying the content instance
   /// </summary>
   [ContentKey]
   string Key { get; }

   /// <summary>
   /// The content item language variant (locale)
   /// </summary>
   [Locale]
   string Locale { get; }

   /// <summary>
   /// The content item version, when 'null' specifies the latest version, or when a value; the specified version
   /// </summary>
   string Version { get; }

   /// <summary>
   /// The content item type (identifier/key).
   /// </summary>
   string ContentType { get; }

   /// <summary>
   /// The display name for the content item
   /// </summary>
   string DisplayName { get; }

   /// <summary>
   /// The timestamp for which the content item was published
   /// </summary>
   DateTimeOffset? Published { get; }

   /// <summary>
   /// The timestamp for which the content item was expired
   /// </summary>
   DateTimeOffset? Expired { get; }

   /// <summary>
   /// The content item version status
   /// </summary>
   VersionStatus Status { get; }

   /// <summary>
   /// A timestamp for when the content item should be published; specifying a value with a timestamp in the future
   /// also sets the version status to <see cref="VersionStatus.DelayedPublish"/>.
   /// </summary>
   DateTimeOffset? DelayPublishUntil { get; }

   /// <summary>
   /// The user that last modified the content item
   /// </summary>
   string? LastModifiedBy { get; }

   /// <summary>
   /// The unique content key for the container current containing the content 
   /// </summary>
   [ContentKey]
   string Container { get; }

   /// <summary>
   /// The unique content key identifying the content content owner.  This is the content that the content belong too.
   /// </summary>
   [ContentKey]
   string Owner { get; }

   /// <summary>
   /// The relative URL path associated with the current content item.  For example, when this content is a page, the value of this property represents the page name.
   /// </summary>
   /// <remarks>
   /// This property is only relevant for content content identified by <see cref="Owner"/>.  For further details 
   /// see the documentation for the <see cref="IContentUrlGenerator"/> service.
   /// </remarks>
   [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
   string? RouteSegment { get; }


   /// <summary>
   /// Do not override
   /// </summary>
   public ContentReference GetReference()
   {
      // Builds the reference from the three identity properties on each call, so an implementer
      // that stores its own reference can hide this default with a member of the same signature,
      // as ContentItem does. Version may be null here, which the interface documents as meaning
      // the latest version rather than a specific one.
      return new ContentReference(Key, Locale, Version);
   }
}
