/*
 * Turns an IIntegerListItem into a new writable IntegerListItem through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class IntegerListItemExtensions
{
    public static IntegerListItem AsWritable(this IIntegerListItem source) => new(source);
}
