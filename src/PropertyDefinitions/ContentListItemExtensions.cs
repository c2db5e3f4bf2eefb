/*
 * Turns an IContentListItem into a new writable ContentListItem through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class ContentListItemExtensions
{
    public static ContentListItem AsWritable(this IContentListItem source) => new(source);
}
