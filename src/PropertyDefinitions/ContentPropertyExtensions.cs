/*
 * Turns an IContentProperty into a new writable ContentProperty through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class ContentPropertyExtensions
{
    public static ContentProperty AsWritable(this IContentProperty source) => new(source);
}
