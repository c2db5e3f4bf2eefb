/*
 * Turns an IBinaryProperty into a new writable BinaryProperty through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class BinaryPropertyExtensions
{
    public static BinaryProperty AsWritable(this IBinaryProperty source) => new(source);
}
