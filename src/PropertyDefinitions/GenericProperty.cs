using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines a property that holds a custom data type
/// of a generic type as defined in <see cref="PropertyDataType"/>.
/// </summary>
public sealed class GenericProperty
    : ContentTypeProperty, IGenericProperty
{
    /// <summary>
    /// Initializes a new <see cref="GenericProperty"/> instance.
    /// </summary>
    [JsonConstructor]
    public GenericProperty(
        PropertyDataType type = default,
        string? contentType = default)
        : base(type)
    {
        ContentType = contentType;
    }

    /// <inheritdoc/>
    public string? ContentType
    {
        get; init;
    }
}
