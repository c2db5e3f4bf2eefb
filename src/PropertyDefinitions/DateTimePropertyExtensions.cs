/*
 * Turns an IDateTimeProperty into a new writable DateTimeProperty through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class DateTimePropertyExtensions
{
    public static DateTimeProperty AsWritable(this IDateTimeProperty source) => new(source);
}
