/*
 * Gives each of seven read-only model interfaces an AsWritable extension that builds a new
 * writable instance with that type's copy constructor. The result is a separate object, so changes
 * to it do not flow back to the source. What the copy holds, and how a null source is handled,
 * depend on each constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models
{
    /// <summary>
    /// The extension is declared on the interface, so it applies to read-only views and writable
    /// instances alike.
    /// </summary>
    public static class ContentComponentExtensions
    {
                public static ContentComponent AsWritable(this IContentComponent source)
        {
                return new ContentComponent(source);
        }
    }

    public static class ContentDataExtensions
    {
                public static ContentData AsWritable(this IContentData source)
        {
                return new ContentData(source);
        }
    }

    public static class ContentItemExtensions
    {
                public static ContentItem AsWritable(this IContentItem source)
        {
                return new ContentItem(source);
        }
    }

    public static class ContentMetadataExtensions
    {
                public static ContentMetadata AsWritable(this IContentMetadata source)
        {
                return new ContentMetadata(source);
        }
    }

    public static class ContentTypeExtensions
    {
                public static ContentType AsWritable(this IContentType source)
        {
                return new ContentType(source);
        }
    }

    public static class ManifestExtensions
    {
                public static Manifest AsWritable(this IManifest source)
        {
                return new Manifest(source);
        }
    }

    public static class PropertyGroupExtensions
    {
                public static PropertyGroup AsWritable(this IPropertyGroup source)
        {
                return new PropertyGroup(source);
        }
    }
}
