namespace Dalnonix.Cms.Preview1.Content.Models
{
    /// <summary>
    /// Global URI schemes.
    /// </summary>
    public static class UriScheme
    {
        /// <summary>
        /// Cms URI scheme.
        /// </summary>
        public const string Cms = "cms";

        /// <summary>
        /// Content authority for URI with content schemes.
        /// </summary>
        public const string ContentAuthority = "content";

        /// <summary>
        /// Binary authority for URI with binary schemes.
        /// </summary>
        public const string BinaryAuthority = "binary";
    }
}
