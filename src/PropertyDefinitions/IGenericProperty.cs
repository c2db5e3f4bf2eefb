/*
 * Declares a property definition naming a ContentType. Unlike its siblings, it names no converter.
 */
using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public interface IGenericProperty : IContentTypeProperty
{
    string ContentType { get; }
}
