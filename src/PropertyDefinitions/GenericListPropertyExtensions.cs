/*
 * Turns an IGenericListProperty into a new writable GenericListProperty through its copy
 * constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class GenericListPropertyExtensions
{
    public static GenericListProperty AsWritable(this IGenericListProperty source) => new(source);
}
