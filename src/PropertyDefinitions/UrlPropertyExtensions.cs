/*
 * Turns an IUrlProperty into a new writable UrlProperty through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class UrlPropertyExtensions
{
    public static UrlProperty AsWritable(this IUrlProperty source) => new(source);
}
