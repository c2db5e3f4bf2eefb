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

/// <summary>
/// Represents a content type property that holds a collection of values.
/// </summary>
/// <typeparam name="T">The type of the list items.</typeparam>
/// <seealso cref="IContentTypeProperty" />
public interface IListProperty<T> : IListProperty where T : IListPropertyItem
{
    /// <summary>
    /// The new member narrows the item type. The explicit member below keeps the untyped interface
    /// working by returning the same item.
    /// </summary>
    new T Items { get; }

    /// <summary>
    /// The default implementation means implementers only supply the typed Items.
    /// </summary>
    IListPropertyItem IListProperty.Items => Items;
}
