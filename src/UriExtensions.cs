/*
 * Tells whether a URI has the CMS scheme and content authority, ignoring case, and exactly one
 * path segment after the root.
 */
namespace Dalnonix.Cms.Preview1.Content.Models;

internal static class UriExtensions
{
    public static bool IsContentFormatted(this Uri uri)
    {
        return uri.Scheme.Equals(UriScheme.Cms, StringComparison.OrdinalIgnoreCase)
               && uri.Authority.Equals(UriScheme.ContentAuthority, StringComparison.OrdinalIgnoreCase)
               && uri.Segments.Length == 2;
    }
}
