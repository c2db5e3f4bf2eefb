using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Deserializing through the interface yields a BinaryListItem.
/// </summary>
[JsonConverter(typeof(ReadOnlyInterfaceConverter<IBinaryListItem, BinaryListItem>))]
public interface IBinaryListItem : IListPropertyItem
{
}
