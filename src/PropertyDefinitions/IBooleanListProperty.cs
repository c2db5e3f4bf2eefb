using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Deserializing through the interface yields a BooleanListProperty.
/// </summary>
[JsonConverter(typeof(ReadOnlyInterfaceConverter<IBooleanListProperty, BooleanListProperty>))]
public interface IBooleanListProperty : IListProperty<IBooleanListItem>
{
}
