/*
 * Declares an integer list item with optional bounds and enumeration settings. JSON for it is read
 * through a converter that builds an IntegerListItem.
 */
using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

[JsonConverter(typeof(ReadOnlyInterfaceConverter<IIntegerListItem, IntegerListItem>))]
public interface IIntegerListItem : IListPropertyItem
{
    int? Minimum { get; }

    int? Maximum { get; }

    /// <summary>
    /// Written in JSON as "enum" and read into EnumerationSettings&lt;int&gt;.
    /// </summary>
    [JsonPropertyName("enum")]
    [JsonConverter(typeof(ReadOnlyInterfaceConverter<IEnumerationSettings<int>, EnumerationSettings<int>>))]
    IEnumerationSettings<int>? Enumeration { get; }
}
