/*
 * Turns an IComponentProperty into a new writable ComponentProperty through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class ComponentPropertyExtensions
{
    public static ComponentProperty AsWritable(this IComponentProperty source) => new(source);
}
