/*
 * Declares a list item that names a content type. JSON for it is read through a converter that
 * builds a GenericListItem.
 */
using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

[JsonConverter(typeof(ReadOnlyInterfaceConverter<IGenericListItem, GenericListItem>))]
public interface IGenericListItem : IListPropertyItem
{
    string ContentType { get; }
}
