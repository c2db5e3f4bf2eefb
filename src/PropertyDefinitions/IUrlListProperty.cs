using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Deserializing through the interface yields a UrlListProperty.
/// </summary>
[JsonConverter(typeof(ReadOnlyInterfaceConverter<IUrlListProperty, UrlListProperty>))]
public interface IUrlListProperty : IListProperty<IUrlListItem>
{
}
