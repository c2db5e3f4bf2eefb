/*
 * Declares a date-time property definition with optional bounds. JSON for it is read through a
 * converter that builds a DateTimeProperty.
 */
using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

[JsonConverter(typeof(ReadOnlyInterfaceConverter<IDateTimeProperty, DateTimeProperty>))]
public interface IDateTimeProperty : IContentTypeProperty
{
    DateTimeOffset? Minimum { get; }
    DateTimeOffset? Maximum { get; }
}
