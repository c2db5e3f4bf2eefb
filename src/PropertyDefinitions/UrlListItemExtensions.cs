/*
 * Turns an IUrlListItem into a new writable UrlListItem through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class UrlListItemExtensions
{
    public static UrlListItem AsWritable(this IUrlListItem source) => new(source);
}
