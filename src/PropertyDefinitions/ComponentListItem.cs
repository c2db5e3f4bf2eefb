using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Dalnonix.Cms.OpenApi;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Represents a item to be used in list of component type.
/// </summary>
[GenerateReadOnly(SuppressCopyConstructor = true)]
public sealed partial class ComponentListItem : ListPropertyItem, IComponentListItem, IWritable
{
    /// <summary>
    /// Initialize a new instance of <see cref="ComponentListItem"/>.
    /// </summary>
    public ComponentListItem() : this("") { }

    /// <summary>
    /// Initialize a new instance of <see cref="ComponentListItem"/>.
    /// </summary>
    public ComponentListItem(string contentType) : base(PropertyDataType.Component)
    {
        // A null key is rejected here, while the parameterless constructor passes an empty string,
        // so an unset key reaches the Required check during validation instead of failing at
        // construction.
        ArgumentNullException.ThrowIfNull(contentType);

        ContentType = contentType;
    }

    /// <summary>
    /// Initialize a copy of the specified instance of <see cref="ComponentListItem"/>.
    /// </summary>
    public ComponentListItem(IComponentListItem source) : base(source)
    {
        // The source must be checked before its ContentType is read; the base constructor receives
        // the same source first.
        ArgumentNullException.ThrowIfNull(source);

        ContentType = source.ContentType;
    }

    /// <summary>
    /// Content type key for which can be added.
    /// </summary>
    [OpenApiMetadata(ReadOnly = false)]
    [JsonPropertyOrder(-99)]
    [Required(AllowEmptyStrings = false, ErrorMessage = "The content type key is required.")]
    [MaxLength(50, ErrorMessage = "The content type key must be a string with a maximum length of '50'.")]
    public string ContentType { get; init; }

    /// <summary>
    /// Creates an immutable copy of the instance.
    /// </summary>
    public IComponentListItem AsReadOnly() => new ReadOnlyComponentListItem(this);

    #region IWritable

    object IWritable.AsReadOnly() => AsReadOnly();

    #endregion

    /// <summary>
    /// A snapshot of the type, format and component type key.
    /// </summary>
    private sealed class ReadOnlyComponentListItem(IComponentListItem source) : IComponentListItem, IReadOnly
    {
        [JsonPropertyOrder(-100)]
        public PropertyDataType Type { get; } = source.Type;
        [JsonPropertyOrder(-96)]
        public string? Format { get; } = source.Format;
        [JsonPropertyOrder(-99)]
        public string? ContentType { get; } = source.ContentType;

        #region IReadOnly

        /// <summary>
        /// Returns a new writable copy of this snapshot.
        /// </summary>
        object IReadOnly.AsWritable() => ComponentListItemExtensions.AsWritable(this);

        #endregion
    }
}
