using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Deserializing through the interface yields a ContentListProperty.
/// </summary>
[JsonConverter(typeof(ReadOnlyInterfaceConverter<IContentListProperty, ContentListProperty>))]
public interface IContentListProperty : IListProperty<IContentListItem>
{
}
