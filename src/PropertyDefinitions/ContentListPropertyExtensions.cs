/*
 * Turns an IContentListProperty into a new writable ContentListProperty through its copy
 * constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class ContentListPropertyExtensions
{
    public static ContentListProperty AsWritable(this IContentListProperty source) => new(source);
}
