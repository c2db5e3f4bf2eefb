/*
 * Turns an IPropertyFormat into a new writable PropertyFormat through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class PropertyFormatExtensions
{
    public static PropertyFormat AsWritable(this IPropertyFormat source) => new(source);
}
