/*
 * Declares a date-time list item with optional bounds. JSON for it is read through a converter
 * that builds a DateTimeListItem.
 */
using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

[JsonConverter(typeof(ReadOnlyInterfaceConverter<IDateTimeListItem, DateTimeListItem>))]
public interface IDateTimeListItem : IListPropertyItem
{
    DateTimeOffset? Minimum { get; }
    DateTimeOffset? Maximum { get; }
}
