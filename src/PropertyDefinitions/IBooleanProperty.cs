using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Deserializing through the interface yields a BooleanProperty.
/// </summary>
[JsonConverter(typeof(ReadOnlyInterfaceConverter<IBooleanProperty, BooleanProperty>))]
public interface IBooleanProperty : IContentTypeProperty
{
}
