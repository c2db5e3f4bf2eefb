/*
 * A read-only view of a property format: a key, the data type it applies to, a display name, an
 * optional editor and a deleted flag.
 */
using System.Text.Json.Serialization;

using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Deserializing through the interface yields a PropertyFormat.
/// </summary>
[JsonConverter(typeof(ReadOnlyInterfaceConverter<IPropertyFormat, PropertyFormat>))]
public interface IPropertyFormat
{
    string Key { get; }

    PropertyDataType DataType { get; }

    string DisplayName { get; }

    string? Editor { get; }

    /// <summary>
    /// This member is serialized as "deleted" instead of under its own name.
    /// </summary>
    [JsonPropertyName("deleted")]
    bool IsDeleted { get; }
}
