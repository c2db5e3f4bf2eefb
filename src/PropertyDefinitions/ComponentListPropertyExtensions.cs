/*
 * Turns an IComponentListProperty into a new writable ComponentListProperty through its copy
 * constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class ComponentListPropertyExtensions
{
    public static ComponentListProperty AsWritable(this IComponentListProperty source) => new(source);
}
