/*
 * Declares a floating-point property definition with optional bounds and enumeration settings.
 * JSON for it is read through a converter that builds a FloatProperty.
 */
using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

[JsonConverter(typeof(ReadOnlyInterfaceConverter<IFloatProperty, FloatProperty>))]
public interface IFloatProperty : IContentTypeProperty
{
    double? Minimum { get; }

    /// <summary>
    /// Compared against Minimum by the GreaterThan annotation. The list-item counterpart carries no
    /// such check.
    /// </summary>
    [Models.DataAnnotations.GreaterThan(nameof(Minimum))]
    double? Maximum { get; }

    [JsonPropertyName("enum")]
    [JsonConverter(typeof(ReadOnlyInterfaceConverter<IEnumerationSettings<double>, EnumerationSettings<double>>))]
    IEnumerationSettings<double>? Enumeration { get; }
}
