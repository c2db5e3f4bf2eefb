/*
 * Declares a string list item with optional length limits, a pattern and enumeration settings.
 * JSON for it is read through a converter that builds a StringListItem.
 */
using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

[JsonConverter(typeof(ReadOnlyInterfaceConverter<IStringListItem, StringListItem>))]
public interface IStringListItem : IListPropertyItem
{
    /// <summary>
    /// The JSON names minLength and maxLength differ from the member names, so payloads must use
    /// the short forms.
    /// </summary>
    [JsonPropertyName("minLength")]
    int? MinimumLength { get; }

    [JsonPropertyName("maxLength")]
    int? MaximumLength { get; }

    string? Pattern { get; }

    [JsonPropertyName("enum")]
    [JsonConverter(typeof(ReadOnlyInterfaceConverter<IEnumerationSettings<string>, EnumerationSettings<string>>))]
    IEnumerationSettings<string>? Enumeration { get; }
}
