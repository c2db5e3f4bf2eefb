/*
 * Turns an IContentReferenceListItem into a new writable ContentReferenceListItem through its copy
 * constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class ContentReferenceListItemExtensions
{
    public static ContentReferenceListItem AsWritable(this IContentReferenceListItem source) => new(source);
}
