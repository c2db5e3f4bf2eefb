/*
 * Turns an IUrlListProperty into a new writable UrlListProperty through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class UrlListPropertyExtensions
{
    public static UrlListProperty AsWritable(this IUrlListProperty source) => new(source);
}
