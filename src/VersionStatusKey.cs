/*
 * String keys for version statuses, plus lowercase forms in Lowered under matching member names.
 */
namespace Dalnonix.Cms.Preview1.Content.Models
{
    internal static class VersionStatusKey
    {
        public const string Draft = "draft";
        public const string Ready = "ready";
        public const string Published = "published";
        /// <summary>
        /// The member is named PreviouslyPublished but its value is "previous", in both classes.
        /// </summary>
        public const string PreviouslyPublished = "previous";
        public const string Scheduled = "scheduled";
        public const string Rejected = "rejected";
        public const string InReview = "inReview";

        /// <summary>
        /// Public, unlike the internal outer class. InReview is the only key whose lowered value
        /// differs: "inReview" becomes "inreview".
        /// </summary>
        public static class Lowered
        {
            public const string Draft = "draft";
            public const string Ready = "ready";
            public const string Published = "published";
            public const string PreviouslyPublished = "previous";
            public const string Scheduled = "scheduled";
            public const string Rejected = "rejected";
            public const string InReview = "inreview";
        }
    }
}
