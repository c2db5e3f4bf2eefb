/*
 * Declares the base shape of list items; Type and Format are ordered first in JSON.
 */
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public interface IListPropertyItem
{
    [JsonPropertyOrder(-100)]
    PropertyDataType Type { get; }

    [JsonPropertyOrder(-96)]
    string? Format { get; }
}
