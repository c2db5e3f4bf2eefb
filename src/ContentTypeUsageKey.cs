/*
 * String keys telling whether a content type is used as an instance or as a property.
 */
namespace Dalnonix.Cms.Preview1.Content.Models
{
    internal static class ContentTypeUsageKey
    {
        public const string Instance = "instance";
        public const string Property = "property";
    }
}
