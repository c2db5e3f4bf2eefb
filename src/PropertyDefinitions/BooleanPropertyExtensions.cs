/*
 * Turns an IBooleanProperty into a new writable BooleanProperty through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class BooleanPropertyExtensions
{
    public static BooleanProperty AsWritable(this IBooleanProperty source) => new(source);
}
