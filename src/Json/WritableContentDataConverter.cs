/*
 * Writes ContentData through the shared WriteCore, so writable and read-only data serialize
 * identically, while reading throws NotSupportedException.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.Json;

internal class WritableContentDataConverter : JsonConverter<ContentData>
{
    public override void Write(Utf8JsonWriter writer, ContentData value, JsonSerializerOptions options)
        => ReadOnlyContentDataConverter.WriteCore(writer, value, options);

    public override ContentItem Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        => throw new NotSupportedException();
}
