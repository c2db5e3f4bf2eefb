using Dalnonix.Cms;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines a list of content reference value.
/// </summary>
[GenerateReadOnly]
public sealed partial class ContentReferenceListProperty : ListProperty<ContentReferenceListItem, IContentReferenceListItem>, IContentReferenceListProperty, IWritable
{
    /// <summary>
    /// Handles JSON deserialization for <see cref="ContentReferenceListProperty"/>.
    /// </summary>
    public ContentReferenceListProperty() { }
}
