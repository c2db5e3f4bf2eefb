using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Deserializing through the interface yields a DateTimeListProperty.
/// </summary>
[JsonConverter(typeof(ReadOnlyInterfaceConverter<IDateTimeListProperty, DateTimeListProperty>))]
public interface IDateTimeListProperty : IListProperty<IDateTimeListItem>
{
}
