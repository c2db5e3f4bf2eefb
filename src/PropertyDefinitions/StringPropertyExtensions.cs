/*
 * Turns an IStringProperty into a new writable StringProperty through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class StringPropertyExtensions
{
    public static StringProperty AsWritable(this IStringProperty source) => new(source);
}
