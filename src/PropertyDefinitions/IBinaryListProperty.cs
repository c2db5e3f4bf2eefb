using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Deserializing through the interface yields a BinaryListProperty.
/// </summary>
[JsonConverter(typeof(ReadOnlyInterfaceConverter<IBinaryListProperty, BinaryListProperty>))]
public interface IBinaryListProperty : IListProperty<IBinaryListItem>
{
}
