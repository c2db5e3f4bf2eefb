using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines a content type property that holds from zero to many values, specific to the implementation.
/// </summary>
/// <seealso cref="ContentTypeProperty" />
public abstract class ListProperty : ContentTypeProperty, IListProperty
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ListProperty"/> class.
    /// </summary>
    /// <param name="items">The items.</param>
    protected ListProperty(ListPropertyItem items)
        : base(PropertyDataType.Array)
    {
        // Every list property must have an item definition; Items is never null after
        // construction.
        ArgumentNullException.ThrowIfNull(items, nameof(items));

        Items = items;
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="source">The source.</param>
    /// <exception cref="System.ArgumentNullException">source</exception>
    protected ListProperty(IListProperty source) : base(source)
    {
        // The base constructor copies only the common properties; the item bounds are copied here.
        MinimumItems = source.MinimumItems;
        MaximumItems = source.MaximumItems;
        // The source's Items must implement IReadOnly, otherwise this cast throws
        // InvalidCastException. Reading Items through the interface yields the read-only form.
        Items = (ListPropertyItem)((IReadOnly)source.Items).AsWritable();
    }

    /// <inheritdoc />
    [JsonPropertyOrder(-45)]
    [JsonInclude]
    public ListPropertyItem Items { get; internal set; }

    /// <inheritdoc />
    [NonNegative]
    [JsonPropertyName("minItems")]
    [JsonPropertyOrder(-51)]
    public int? MinimumItems { get; set; }

    /// <inheritdoc />
    [NonNegative, GreaterThan(nameof(MinimumItems))]
    [JsonPropertyName("maxItems")]
    [JsonPropertyOrder(-50)]
    public int? MaximumItems { get; set; }

    /// <summary>
    /// Gets the item properties.
    /// </summary>
    /// <value>The items.</value>
    IListPropertyItem IListProperty.Items => (IListPropertyItem)((IWritable)Items).AsReadOnly();
}

/// <summary>
/// Defines a content type property that holds from zero to many values of specific type.
/// </summary>
/// <typeparam name="TWritable">The type of the t writable.</typeparam>
/// <typeparam name="TReadOnly">The type of the t read only.</typeparam>
/// <seealso cref="ListProperty" />
/// <seealso cref="IListProperty{T}" />
public abstract class ListProperty<TWritable, TReadOnly> : ListProperty, IListProperty<TReadOnly>
    where TWritable : ListPropertyItem, TReadOnly, new()
    where TReadOnly : IListPropertyItem
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ListProperty{TWritable,TReadOnly}"/> class.
    /// </summary>
    protected ListProperty()
        : base(new TWritable())
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ListProperty{TWritable,TReadOnly}"/> class.
    /// </summary>
    /// <param name="item">The item.</param>
    protected ListProperty(TWritable item)
        : base(item)
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="source">The source.</param>
    /// <exception cref="System.ArgumentNullException">source</exception>
    protected ListProperty(IListProperty<TReadOnly> source) : base(source)
    {
        // These repeat what the base copy constructor already did. The result is the same.
        MinimumItems = source.MinimumItems;
        MaximumItems = source.MaximumItems;
        // Items is replaced with the typed writable copy. The cast fails if AsWritable does not
        // return TWritable.
        Items = (TWritable)((IReadOnly)source.Items).AsWritable();
    }

    /// <inheritdoc cref="IListProperty{T}.Items" />
    [JsonPropertyOrder(-45)]
    [JsonInclude]
    public new TWritable Items
    {
        // The base field is only ever set to a TWritable through these constructors and this
        // setter, so the cast holds.
        get => (TWritable)base.Items;
        // The setter is internal so that only the serializer within this assembly and the copy
        // paths can swap the item definition.
        internal set => base.Items = value;
    }

    /// <inheritdoc cref="IListProperty{T}.Items" />
    TReadOnly IListProperty<TReadOnly>.Items => (TReadOnly)((IWritable)Items).AsReadOnly();
}
