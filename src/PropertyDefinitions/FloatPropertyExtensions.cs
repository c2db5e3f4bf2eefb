namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Turns an IFloatProperty into a new writable FloatProperty through its copy constructor.
/// </summary>
public static class FloatPropertyExtensions
{
    public static FloatProperty AsWritable(this IFloatProperty source) => new(source);
}
