/*
 * Converts ResourcePermission to and from a JSON string through the type's explicit string
 * conversion and ToString, with the default value and JSON null standing for each other.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models;

internal class ResourcePermissionJsonConverter : JsonConverter<ResourcePermission>
{
    public override ResourcePermission Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        string? str = reader.GetString();

        // A JSON null becomes the default value; any token that is neither a string nor null makes
        // GetString throw.
        if (str is null)
            return default;

        return (ResourcePermission)str;
    }

    public override void Write(Utf8JsonWriter writer, ResourcePermission value, JsonSerializerOptions options)
    {
        if (value == default)
        {
            writer.WriteNullValue();
            return;
        }

        writer.WriteStringValue(value.ToString());
    }
}
