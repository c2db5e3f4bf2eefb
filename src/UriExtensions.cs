namespace Dalnonix.Cms.Preview1.Content.Models;

internal static class UriExtensions
{
    public static bool IsContentFormatted(this Uri uri)
    {
        return uri.Scheme.Equals("cms", StringComparison.OrdinalIgnoreCase)
               && uri.Authority.Equals("content", StringComparison.OrdinalIgnoreCase)
               && uri.Segments.Length == 2;
    }
}
