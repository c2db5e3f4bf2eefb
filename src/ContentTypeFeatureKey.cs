/*
 * String keys for optional content type features: localization, routing, versioning, publish
 * period and binary data.
 */
namespace Dalnonix.Cms.Preview1.Content.Models
{
    internal static class ContentTypeFeatureKey
    {
        public const string Localization = "localization";
        public const string Routing = "routing";
        public const string Versioning = "versioning";
        public const string PublishPeriod = "publishPeriod";
        public const string Binary = "binary";
    }
}
