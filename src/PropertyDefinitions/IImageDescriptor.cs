/*
 * Declares an image size descriptor with a pregenerated flag. JSON for it is read through a
 * converter that builds an ImageDescriptor.
 */
using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

[JsonConverter(typeof(ReadOnlyInterfaceConverter<IImageDescriptor, ImageDescriptor>))]
public interface IImageDescriptor
{
    int Width { get; }
    int Height { get; }

    bool Pregenerated { get; }
}
