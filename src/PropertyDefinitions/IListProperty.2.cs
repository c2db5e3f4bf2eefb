using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public interface IListProperty : IContentTypeProperty
{
    /// <summary>
    /// Items is written at -45, after minItems (-51) and maxItems (-50), so the count limits come
    /// before the item definition.
    /// </summary>
    [JsonPropertyOrder(-45)]
    IListPropertyItem Items { get; }

    /// <summary>
    /// Serialized as "minItems"; null means no lower limit is set.
    /// </summary>
    [JsonPropertyOrder(-51)]
    [JsonPropertyName("minItems")]
    int? MinimumItems { get; }

    [JsonPropertyOrder(-50)]
    [JsonPropertyName("maxItems")]
    int? MaximumItems { get; }
}
