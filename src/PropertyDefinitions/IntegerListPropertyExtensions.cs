/*
 * Turns an IIntegerListProperty into a new writable IntegerListProperty through its copy
 * constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class IntegerListPropertyExtensions
{
    public static IntegerListProperty AsWritable(this IIntegerListProperty source) => new(source);
}
