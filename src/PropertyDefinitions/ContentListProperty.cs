using Dalnonix.Cms;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines a list of content value.
/// </summary>
[GenerateReadOnly]
public sealed partial class ContentListProperty : ListProperty<ContentListItem, IContentListItem>, IContentListProperty, IWritable
{
    /// <summary>
    /// Handles JSON deserialization for <see cref="ContentListProperty"/>.
    /// </summary>
    public ContentListProperty() { }
}
