/*
 * Turns an IContentReferenceListProperty into a new writable ContentReferenceListProperty through
 * its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class ContentReferenceListPropertyExtensions
{
    public static ContentReferenceListProperty AsWritable(this IContentReferenceListProperty source) => new(source);
}
