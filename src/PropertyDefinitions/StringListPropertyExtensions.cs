/*
 * Turns an IStringListProperty into a new writable StringListProperty through its copy
 * constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class StringListPropertyExtensions
{
    public static StringListProperty AsWritable(this IStringListProperty source) => new(source);
}
