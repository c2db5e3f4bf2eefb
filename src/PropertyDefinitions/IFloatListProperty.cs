using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Deserializing through the interface yields a FloatListProperty.
/// </summary>
[JsonConverter(typeof(ReadOnlyInterfaceConverter<IFloatListProperty, FloatListProperty>))]
public interface IFloatListProperty : IListProperty<IFloatListItem>
{
}
