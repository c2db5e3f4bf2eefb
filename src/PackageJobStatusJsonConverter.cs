/*
 * Converts PackageJobStatus to and from a JSON string through the type's explicit string
 * conversion and ToString, with the default value and JSON null standing for each other.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models;

internal class PackageJobStatusJsonConverter : JsonConverter<PackageJobStatus>
{
    public override PackageJobStatus Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        string? str = reader.GetString();

        if (str is null)
            return default;

        return (PackageJobStatus)str;
    }

    public override void Write(Utf8JsonWriter writer, PackageJobStatus value, JsonSerializerOptions options)
    {
        if (value == default)
        {
            // Default goes out as null, which Read maps back to default, so that value
            // round-trips.
            writer.WriteNullValue();
            return;
        }

        writer.WriteStringValue(value.ToString());
    }
}
