namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Turns an IFloatListProperty into a new writable FloatListProperty through its copy constructor.
/// </summary>
public static class FloatListPropertyExtensions
{
    public static FloatListProperty AsWritable(this IFloatListProperty source) => new(source);
}
