/*
 * Turns an IStringListItem into a new writable StringListItem through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class StringListItemExtensions
{
    public static StringListItem AsWritable(this IStringListItem source) => new(source);
}
