namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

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
