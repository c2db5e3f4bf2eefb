namespace Dalnonix.Cms.Preview1.Content.Models;

/// <summary>Content type permissions.</summary>
public static class ContentTypePermission
{
    /// <summary>Gets the Create content permission.</summary>
    public static ResourcePermission CreateContent { get; } = (ResourcePermission)"createContent";
}
