/*
 * Declares a floating-point list item with optional bounds and enumeration settings. JSON for it
 * is read through a converter that builds a FloatListItem.
 */
using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

[JsonConverter(typeof(ReadOnlyInterfaceConverter<IFloatListItem, FloatListItem>))]
public interface IFloatListItem : IListPropertyItem
{
    double? Minimum { get; }

    double? Maximum { get; }

    /// <summary>
    /// Written in JSON as "enum" and read into EnumerationSettings&lt;double&gt;.
    /// </summary>
    [JsonPropertyName("enum")]
    [JsonConverter(typeof(ReadOnlyInterfaceConverter<IEnumerationSettings<double>, EnumerationSettings<double>>))]
    IEnumerationSettings<double>? Enumeration { get; }
}
