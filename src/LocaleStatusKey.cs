/*
 * String keys for a locale's status: draft or published.
 */
namespace Dalnonix.Cms.Preview1.Content.Models
{
    internal static class LocaleStatusKey
    {
        public const string Draft = "draft";
        public const string Published = "published";
    }
}
