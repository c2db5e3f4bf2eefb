using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions
{
    /// <summary>
    /// Content property
    /// </summary>
    [JsonConverter(typeof(ReadOnlyInterfaceConverter<IContentProperty, ContentProperty>))]
    public interface IContentProperty : IContentTypeProperty
    {
        /// <summary>
        /// Gets or initializes a positive list of allowed content types.
        /// </summary>
        IReadOnlyList<string>? AllowedTypes { get; }
        /// <summary>
        /// Gets or initializes a negative list of restricted content types.
        /// </summary>
        IReadOnlyList<string>? RestrictedTypes { get; }
    }
}
