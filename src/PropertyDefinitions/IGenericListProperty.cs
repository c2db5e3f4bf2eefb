using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Deserializing through the interface yields a GenericListProperty.
/// </summary>
[JsonConverter(typeof(ReadOnlyInterfaceConverter<IGenericListProperty, GenericListProperty>))]
public interface IGenericListProperty : IListProperty<IGenericListItem>
{
}
