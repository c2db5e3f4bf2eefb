using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models
{
    /// <summary>
    /// A content component.
    /// </summary>
    [JsonConverter(typeof(ReadOnlyInterfaceConverter<IContentComponent, ContentComponent>))]
    public interface IContentComponent
    {
        /// <summary>
        /// Gets or initializes the display option.
        /// </summary>
        string DisplayOption { get; }
        /// <summary>Gets or initializes the segments to apply to the content item.</summary>
        IReadOnlyList<string> Segments { get; }
        /// <summary>
        /// Gets or initializes the optional segmentation group.
        /// </summary>
        string SegmentationGroup { get; }
        /// <summary>
        /// Gets a reference to the content that is the basis for the component. If <see cref="Content"/> is defined
        /// it represents any local modifications to the content.
        /// </summary>
        ContentReference? Reference { get; }
        /// <summary>
        /// Gets the name of the content item the component was created from.
        /// </summary>
        string? Name { get; }
        /// <summary>
        /// Gets the key that is unique to the content type of the content item.
        /// </summary>
        string? ContentType { get; }
        /// <summary>
        /// Gets the content data a component has been used to override. If the property value is null the component
        /// is read from <see cref="Reference"/>.
        /// </summary>
        [JsonIgnore(Condition = JsonIgnoreCondition.Never)]
        IContentData? Content { get; }
    }
}
