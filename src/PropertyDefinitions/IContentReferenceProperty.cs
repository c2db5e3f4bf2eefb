/*
 * Declares a content-reference property definition that extends the common property shape with two
 * read-only lists of type names. JSON for it is read through a converter that builds a
 * ContentReferenceProperty.
 */
using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

[JsonConverter(typeof(ReadOnlyInterfaceConverter<IContentReferenceProperty, ContentReferenceProperty>))]
public interface IContentReferenceProperty : IContentTypeProperty
{
    IReadOnlyList<string> AllowedTypes { get; }
    IReadOnlyList<string> RestrictedTypes { get; }
}
