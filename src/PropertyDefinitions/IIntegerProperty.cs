/*
 * Declares an integer property definition with optional bounds and enumeration settings. JSON for
 * it is read through a converter that builds an IntegerProperty.
 */
using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

[JsonConverter(typeof(ReadOnlyInterfaceConverter<IIntegerProperty, IntegerProperty>))]
public interface IIntegerProperty : IContentTypeProperty
{
    int? Minimum { get; }

    /// <summary>
    /// Compared against Minimum by the GreaterThan annotation. The list-item counterpart has no
    /// such check.
    /// </summary>
    [Models.DataAnnotations.GreaterThan(nameof(Minimum))]
    int? Maximum { get; }

    [JsonPropertyName("enum")]
    [JsonConverter(typeof(ReadOnlyInterfaceConverter<IEnumerationSettings<int>, EnumerationSettings<int>>))]
    IEnumerationSettings<int>? Enumeration { get; }
}
