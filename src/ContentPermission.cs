namespace Dalnonix.Cms.Preview1.Content.Models;

/// <summary>
/// Defines all content permissions (for consumers to reference).
/// </summary>
public static class ContentPermission
{
   /// <summary>
   /// The content read permission.
   /// </summary>
   public static ResourcePermission Read { get; } = (ResourcePermission)"read";

   /// <summary>
   /// The content create permission.
   /// </summary>
   public static ResourcePermission Create { get; } = (ResourcePermission)"create";

   /// <summary>
   /// The content edit permission.
   /// </summary>
   public static ResourcePermission Edit { get; } = (ResourcePermission)"edit";

   /// <summary>
   /// The content delete permission.
   /// </summary>
   public static ResourcePermission Delete { get; } = (ResourcePermission)"delete";

   /// <summary>
   /// The content publish permission.
   /// </summary>
   public static ResourcePermission Publish { get; } = (ResourcePermission)"publish";

   /// <summary>
   /// The content administer permission.
   /// </summary>
   public static ResourcePermission Administer { get; } = (ResourcePermission)"administer";

   /// <summary>
   /// Specifies full access.
   /// </summary>
   public static ResourcePermission[] FullAccess { get; } = new ResourcePermission[]
   {
      Read,
      Create,
      Edit,
      Delete,
      Publish,
      Administer,
   };
}
