/*
 * Turns an IContentReferenceProperty into a new writable ContentReferenceProperty through its copy
 * constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class ContentReferencePropertyExtensions
{
    public static ContentReferenceProperty AsWritable(this IContentReferenceProperty source) => new(source);
}
