using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Deserializing through the interface yields a ComponentListProperty.
/// </summary>
[JsonConverter(typeof(ReadOnlyInterfaceConverter<IComponentListProperty, ComponentListProperty>))]
public interface IComponentListProperty : IListProperty<IComponentListItem>
{
}
