/*
 * String keys for the base kinds of content, such as pages, components, media, images, videos and
 * folders.
 */
namespace Dalnonix.Cms.Preview1.Content.Models
{
    internal static class ContentBaseTypeKey
    {
        public const string Page = "page";
        public const string Component = "component";
        public const string Media = "media";
        public const string Image = "image";
        public const string Video = "video";
        public const string Folder = "folder";
    }
}
