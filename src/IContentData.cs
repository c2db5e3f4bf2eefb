using System.Text.Json;
using System.Text.Json.Nodes;
using Dalnonix.Cms.Preview1.Content.Models.Json;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content.Models
{
    /// <summary>
    /// Content data.
    /// </summary>
    public interface IContentData
    {
        /// <summary>
        /// Gets the dictionary of property values.
        /// </summary>
        IContentPropertyDictionary Properties { get; }
    }
}
