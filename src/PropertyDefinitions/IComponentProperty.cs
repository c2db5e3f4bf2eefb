using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.Json;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions
{
    /// <summary>
    /// Component property.
    /// </summary>
    [JsonConverter(typeof(ReadOnlyInterfaceConverter<IComponentProperty, ComponentProperty>))]
    public interface IComponentProperty : IContentTypeProperty
    {
        /// <summary>
        /// Gets or initializes a component content type reference.
        /// </summary>
        [JsonPropertyOrder(-99)]
        string? ContentType { get; }
    }
}
