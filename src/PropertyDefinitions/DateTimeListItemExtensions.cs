/*
 * Turns an IDateTimeListItem into a new writable DateTimeListItem through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class DateTimeListItemExtensions
{
    public static DateTimeListItem AsWritable(this IDateTimeListItem source) => new(source);
}
