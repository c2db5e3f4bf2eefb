using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models
{
    /// <summary>
    /// Schema manifest.
    /// </summary>
    [JsonConverter(typeof(ReadOnlyInterfaceConverter<IManifest, Manifest>))]
    public interface IManifest
    {
        /// <summary>
        /// The collection of property groups.
        /// </summary>
        IReadOnlyCollection<IPropertyGroup>? PropertyGroups { get; }
        /// <summary>
        /// The collection of content types.
        /// </summary>
        IReadOnlyCollection<IContentType>? ContentTypes { get; }
        /// <summary>
        /// The time the schema was last modified.
        /// </summary>
        DateTimeOffset LastModified { get; }

    }
}
