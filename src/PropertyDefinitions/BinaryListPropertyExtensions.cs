/*
 * Turns an IBinaryListProperty into a new writable BinaryListProperty through its copy
 * constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class BinaryListPropertyExtensions
{
    public static BinaryListProperty AsWritable(this IBinaryListProperty source) => new(source);
}
