using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;
using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models
{
    /// <summary>
    /// Schema property group.
    /// </summary>
    [JsonConverter(typeof(ReadOnlyInterfaceConverter<IPropertyGroup, PropertyGroup>))]
    public interface IPropertyGroup
    {
        /// <summary>
        /// The key of the property group.
        /// </summary>
        string Key { get; }
        /// <summary>
        /// The display name of the property group.
        /// </summary>
        string DisplayName { get; }
        /// <summary>
        /// The source of the property group.
        /// </summary>
        string? Source { get; }
        /// <summary>
        /// The sort order of the property group.
        /// </summary>
        int SortOrder { get; }

    }
}
