using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;
using Dalnonix.Cms.Preview1.Content.Models.Json;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content.Models
{
    /// <summary>
    /// A content type.
    /// </summary>
    [JsonConverter(typeof(ReadOnlyInterfaceConverter<IContentType, ContentType>))]
    public interface IContentType
    {
        /// <summary>
        /// Gets the content type key, used as a reference to the content type and as a route value.
        /// </summary>
        string Key { get; }
        /// <summary>
        /// Gets the name of the content type.
        /// </summary>
        string DisplayName { get; }
        /// <summary>
        /// Gets a description of the content type.
        /// </summary>
        string Description { get; }
        /// <summary>
        /// Gets the base type of the content type, such as 'page' or 'media'.
        /// </summary>
        ContentBaseType BaseType { get; }
        /// <summary>
        /// Gets the source of the content type. If null it is a local content type.
        /// </summary>
        string? Source { get; }
        /// <summary>
        /// Gets the sort order of the content type.
        /// </summary>
        int SortOrder { get; }
        /// <summary>
        /// Gets optional features that are supported by content of this type.
        /// </summary>
        IEnumerable<ContentTypeFeature>? Features { get; }
        /// <summary>
        /// Gets normally fixed content type usages that the content type supports, such as whether the property can be defined in different property groups.
        /// </summary>
        IEnumerable<ContentTypeUsage>? Usage { get; }
        /// <summary>
        /// Gets a list of the keys of content types this content type restricts content to, if null all other content types are allowed.
        /// </summary>
        IEnumerable<string>? MayContainTypes { get; }
        /// <summary>
        /// Gets a list of the file extensions of binary media that can be create from this content type.
        /// </summary>
        IEnumerable<string>? MediaFileExtensions { get; }
        /// <summary>
        /// The time the content was created.
        /// </summary>
        DateTimeOffset Created { get; }
        /// <summary>
        /// The time the content was last modified.
        /// </summary>
        DateTimeOffset LastModified { get; }
        /// <summary>
        /// The key of the user that modified the content type last.
        /// </summary>
        string? LastModifiedBy { get; }
        /// <summary>
        /// Gets the content type property schema that defines the structure of the content type content.
        /// </summary>
        [JsonPropertyOrder(100)]
        IReadOnlyDictionary<string, IContentTypeProperty> Properties { get; }
        /// <summary>
        /// Gets the permissions.
        /// </summary>
        IPermissionCollection Permissions { get; }
    }
}
