using System.Text.Json;
using System.Text.Json.Nodes;
using Dalnonix.Cms.Preview1.Content.Models.Json;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content.Models
{
    /// <summary>
    /// A dictionary of property values.
    /// </summary>
    /// <remarks>
    /// The data dictionary represents raw dynamic data that resists strong typing due to the no-schema, inheiretence and GUI driven design nature.
    /// This read only view will support a shallow easy circumvention of strong typing to retreive properties as specific types. Future,
    /// future revisions may add additional accessors such as `T? Get&lt;T&gt;(string property)` etc.
    /// </remarks>
    public interface IContentPropertyDictionary : IReadOnlyDictionary<string, object?>
    {
        /// <summary>
        /// Gets the property schema of the content type
        /// </summary>
        IReadOnlyDictionary<string, IContentTypeProperty> Schema { get; }
    }
}
