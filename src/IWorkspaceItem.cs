using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models
{
    /// <summary>
    /// A workspace item.
    /// </summary>
    [JsonConverter(typeof(ReadOnlyInterfaceConverter<IWorkspaceItem, WorkspaceItem>))]
    public interface IWorkspaceItem
    {
        /// <summary>
        /// Gets a reference to a content item or property group.
        /// </summary>
        [JsonConverter(typeof(ContentReferenceObjectConverter))]
        ContentReference Reference { get; }

        /// <summary>
        /// The category of the content, i.e manifest/content, propertyGroup etc
        /// </summary>
        string? Category { get; }
    }
}
