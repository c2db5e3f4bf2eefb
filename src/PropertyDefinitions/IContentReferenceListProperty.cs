using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Deserializing through the interface yields a ContentReferenceListProperty.
/// </summary>
[JsonConverter(typeof(ReadOnlyInterfaceConverter<IContentReferenceListProperty, ContentReferenceListProperty>))]
public interface IContentReferenceListProperty : IListProperty<IContentReferenceListItem>
{
}
