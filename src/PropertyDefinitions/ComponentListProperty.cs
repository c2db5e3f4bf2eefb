using System.Text.Json.Serialization;
using Dalnonix.Cms;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines a list of components value.
/// </summary>
[GenerateReadOnly]
public sealed partial class ComponentListProperty : ListProperty<ComponentListItem, IComponentListItem>, IComponentListProperty, IWritable
{
    /// <summary>
    /// Handles JSON deserialization for <see cref="ComponentListProperty"/>.
    /// </summary>
    [JsonConstructor]
    public ComponentListProperty() { }

    /// <summary>
    /// Initializes a new instance of <see cref="ComponentListProperty"/>.
    /// </summary>
    public ComponentListProperty(string contentType) : base(new ComponentListItem(contentType)) { }
}
