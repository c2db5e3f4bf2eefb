using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Deserializing through the interface yields a StringListProperty.
/// </summary>
[JsonConverter(typeof(ReadOnlyInterfaceConverter<IStringListProperty, StringListProperty>))]
public interface IStringListProperty : IListProperty<IStringListItem>
{
}
