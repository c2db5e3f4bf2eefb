/*
 * Reads a read-only interface by deserializing the writable type TWritable and returning its
 * AsReadOnly result. Writes by serializing with the value's runtime type, so that type's own
 * contract or converter handles the output.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.Json;

internal class ReadOnlyInterfaceConverter<TReadOnly, TWritable> : JsonConverter<TReadOnly>
    where TWritable : TReadOnly, IWritable
{

    /// <inheritdoc />
    public override TReadOnly? Read(
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options)
    {
        return (TReadOnly?)JsonSerializer.Deserialize<TWritable>(ref reader, options)!.AsReadOnly();
    }

    /// <inheritdoc />
    public override void Write(
        Utf8JsonWriter writer,
        TReadOnly value,
        JsonSerializerOptions options)
    {
        JsonSerializer.Serialize(writer, value, value.GetType(), options);
    }
}
