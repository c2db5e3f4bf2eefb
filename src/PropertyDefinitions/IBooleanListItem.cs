using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Deserializing through the interface yields a BooleanListItem.
/// </summary>
[JsonConverter(typeof(ReadOnlyInterfaceConverter<IBooleanListItem, BooleanListItem>))]
public interface IBooleanListItem : IListPropertyItem
{
}
