/*
 * Turns an IImageDescriptor into a new writable ImageDescriptor through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class ImageDescriptorExtensions
{
    public static ImageDescriptor AsWritable(this IImageDescriptor source) => new(source);
}
