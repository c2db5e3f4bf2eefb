using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Deserializing through the interface yields an IntegerListProperty.
/// </summary>
[JsonConverter(typeof(ReadOnlyInterfaceConverter<IIntegerListProperty, IntegerListProperty>))]
public interface IIntegerListProperty : IListProperty<IIntegerListItem>
{
}
