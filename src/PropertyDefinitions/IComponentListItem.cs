using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions
{
    /// <summary>
    /// A list item of type component.
    /// </summary>
    [JsonConverter(typeof(ReadOnlyInterfaceConverter<IComponentListItem, ComponentListItem>))]
    public interface IComponentListItem : IListPropertyItem
    {
        /// <summary>
        /// Gets or initializes a component content type reference.
        /// </summary>
        [JsonPropertyOrder(-98)]
        string? ContentType { get; }
    }
}
