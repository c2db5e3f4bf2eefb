using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Deserializing through the interface yields a UrlListItem.
/// </summary>
[JsonConverter(typeof(ReadOnlyInterfaceConverter<IUrlListItem, UrlListItem>))]
public interface IUrlListItem : IListPropertyItem
{
}
