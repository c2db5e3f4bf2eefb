using System.Text.Encodings.Web;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions
{
    /// <summary>
    /// A list item of type content.
    /// </summary>
    [JsonConverter(typeof(ReadOnlyInterfaceConverter<IContentListItem, ContentListItem>))]
    public interface IContentListItem : IListPropertyItem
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
