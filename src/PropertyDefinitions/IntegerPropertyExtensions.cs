/*
 * Turns an IIntegerProperty into a new writable IntegerProperty through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class IntegerPropertyExtensions
{
    public static IntegerProperty AsWritable(this IIntegerProperty source) => new(source);
}
