/*
 * Lets System.Text.Json write and read IPagedEnumerable<T> as a flat object. The factory matches
 * the generic interface and closes one nested converter over the item type. Read collects the
 * items and paging numbers in any order, then rebuilds the page through PagedEnumerable.Create.
 * Write sends each item back through the serializer with the same options, so the item type's own
 * converters apply in both directions.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Json;

/// <summary>
/// Writes and reads a page as { items, pageIndex, pageSize, totalItemCount }, the names passed
/// through the options' naming policy on write and matched ignoring case on read.
/// </summary>
internal class PagedEnumerableConverterFactory : JsonConverterFactory
{
    /// <summary>
    /// Only the interface itself matches; a class that implements IPagedEnumerable&lt;T&gt; is not
    /// the IPagedEnumerable&lt;&gt; definition and is left to other converters.
    /// </summary>
    public override bool CanConvert(Type typeToConvert) =>
        typeToConvert.IsGenericType && typeToConvert.GetGenericTypeDefinition() == typeof(IPagedEnumerable<>);

    /// <summary>
    /// For example, IPagedEnumerable&lt;ContentItem&gt; gets a
    /// PagedEnumerableConverter&lt;ContentItem&gt;.
    /// </summary>
    public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options) =>
        (JsonConverter)Activator.CreateInstance(typeof(PagedEnumerableConverter<>).MakeGenericType(typeToConvert.GetGenericArguments()[0]))!;

    private sealed class PagedEnumerableConverter<T> : JsonConverter<IPagedEnumerable<T>>
    {
        public override IPagedEnumerable<T> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType != JsonTokenType.StartObject)
                throw new JsonException("Expected a page object.");

            // The same defaults as the content item list reader: index 0, size 100, total unknown.
            List<T>? items = null;
            // Missing members keep these values, so {"items":[]} reads as index 0, size 100 and
            // total -1.
            int pageIndex = 0, pageSize = 100, totalItemCount = -1;
            // Each pass reads a property name and moves to its value. The branch below consumes
            // the whole value, so the next Read lands on the following name.
            while (reader.Read() && reader.TokenType != JsonTokenType.EndObject)
            {
                var name = reader.GetString();
                reader.Read();
                // A JSON null here leaves items null, which is handled when the page is built.
                if (Is(name, "Items"))
                    items = JsonSerializer.Deserialize<List<T>>(ref reader, options);
                else if (Is(name, "PageIndex"))
                    pageIndex = reader.GetInt32();
                else if (Is(name, "PageSize"))
                    pageSize = reader.GetInt32();
                else if (Is(name, "TotalItemCount"))
                    totalItemCount = reader.GetInt32();
                else
                    reader.Skip();
            }

            // A missing or null items member gives an empty page rather than a null one.
            return (items ?? []).Create(pageIndex, pageSize, totalItemCount);
        }

        public override void Write(Utf8JsonWriter writer, IPagedEnumerable<T> value, JsonSerializerOptions options)
        {
            writer.WriteStartObject();
            writer.WritePropertyName(Name("Items", options));
            writer.WriteStartArray();
            foreach (var item in value)
            {
                JsonSerializer.Serialize(writer, item, options);
            }
            writer.WriteEndArray();
            // The paging numbers follow the items array; under a camel-case policy, for example,
            // PageIndex is written as pageIndex.
            writer.WriteNumber(Name("PageIndex", options), value.PageIndex);
            writer.WriteNumber(Name("PageSize", options), value.PageSize);
            writer.WriteNumber(Name("TotalItemCount", options), value.TotalItemCount);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Names match ignoring case whatever naming policy was used to write them, so "pageindex"
        /// counts as PageIndex.
        /// </summary>
        private static bool Is(string? name, string expected) => expected.Equals(name, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Without a naming policy, the PascalCase name is written as it is.
        /// </summary>
        private static string Name(string name, JsonSerializerOptions options) =>
            options.PropertyNamingPolicy?.ConvertName(name) ?? name;
    }
}
