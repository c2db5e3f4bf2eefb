/*
 * Turns an IDateTimeListProperty into a new writable DateTimeListProperty through its copy
 * constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class DateTimeListPropertyExtensions
{
    public static DateTimeListProperty AsWritable(this IDateTimeListProperty source) => new(source);
}
