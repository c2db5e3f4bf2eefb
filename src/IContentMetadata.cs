using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;
using Dalnonix.Cms.Preview1.Content.Models.Json;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content.Models
{
    /// <summary>
    /// Metadata about a content item.
    /// </summary>
    [JsonConverter(typeof(ReadOnlyInterfaceConverter<IContentMetadata, ContentMetadata>))]
    public interface IContentMetadata
    {
        /// <summary>
        /// Gets the content key of the content.
        /// </summary>
        [ContentKey]
        string Key { get; }
        /// <summary>
        /// Gets the key of the <see cref="IContentType" /> of the content.
        /// </summary>
        string ContentType { get; }
        /// <summary>
        /// Gets the locales of the content.
        /// </summary>
        IReadOnlyDictionary<string, ContentLocaleInfo> Locales { get; }
        /// <summary>
        /// Gets the container key of the content.
        /// </summary>
        [ContentKey]
        string Container { get; }
        /// <summary>
        /// Gets whether the content has items.
        /// </summary>
        bool HasItems { get; }
        /// <summary>
        /// Gets the owner key of the content.
        /// </summary>
        [ContentKey]
        string Owner { get; }
        /// <summary>
        /// Gets the date the content was created.
        /// </summary>
        DateTimeOffset Created { get; }
        /// <summary>
        /// Gets the user key of the user that created the content.
        /// </summary>
        string? CreatedBy { get; }
        /// <summary>
        /// Gets the date the content was deleted.
        /// </summary>
        DateTimeOffset? Deleted { get; }
        /// <summary>
        /// Gets the user key of the user that deleted the content.
        /// </summary>
        string? DeletedBy { get; }
        /// <summary>
        /// Gets the permissions.
        /// </summary>
        IPermissionCollection Permissions { get; }
    }
}
