using Dalnonix.Cms.Preview1.Content.Models.Json;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions
{
    /// <summary>
    /// Binary property.
    /// </summary>
    [JsonConverter(typeof(ReadOnlyInterfaceConverter<IBinaryProperty, BinaryProperty>))]
    public interface IBinaryProperty : IContentTypeProperty
    {
        /// <summary>
        /// Gets or initializes the image descriptor.
        /// </summary>
        /// <value>The image descriptor.</value>
        IImageDescriptor? ImageDescriptor { get; }
    }
}
