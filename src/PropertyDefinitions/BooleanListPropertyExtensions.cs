/*
 * Turns an IBooleanListProperty into a new writable BooleanListProperty through its copy
 * constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class BooleanListPropertyExtensions
{
    public static BooleanListProperty AsWritable(this IBooleanListProperty source) => new(source);
}
