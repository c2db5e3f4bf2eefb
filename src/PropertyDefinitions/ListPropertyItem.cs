using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Base implementation of a list item for a list property.
/// </summary>
public abstract class ListPropertyItem : IListPropertyItem
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ListPropertyItem"/> class using the required properties.
    /// </summary>
    /// <param name="type">The type of the property item.</param>
    /// <param name="format">The optional format to specify constraints like color or date+time.</param>
    public ListPropertyItem(PropertyDataType type, string? format = null)
    {
        // Type has no setter; it is fixed by the subclass, for example Integer for
        // IntegerListItem.
        Type = type;
        Format = format;
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="source">The source.</param>
    /// <exception cref="System.ArgumentNullException">source</exception>
    public ListPropertyItem(IListPropertyItem source)
    {
        ArgumentNullException.ThrowIfNull(source, nameof(source));

        Type = source.Type;
        // Type and Format are the only state here; subclasses copy their own bounds.
        Format = source.Format;
    }

    /// <inheritdoc />
    [SupportedPropertyDataType]
    [JsonPropertyOrder(-100)]
    public PropertyDataType Type { get; }

    /// <inheritdoc />
    [JsonPropertyOrder(-96)]
    public string? Format { get; set; }
}
