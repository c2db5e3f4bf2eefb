/*
 * Reads and writes paged lists of writable content items. Reading parses an object that may hold
 * contentTypes, Items, PageIndex, PageSize and TotalItemCount, matched case-insensitively. Each
 * item is decoded with ContentItemConverter.ReadContentItem against the content types that
 * appeared earlier in the same object. The static reader is also used by ContentItemListConverter,
 * and writing is delegated to the paged-enumerable converter.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Linq;
using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.Json
{
	internal class WritableContentItemListConverter : JsonConverter<IPagedEnumerable<ContentItem>>
	{
		private readonly ContentItemConverter _contentItemConverter;
		private readonly JsonConverter<IPagedEnumerable<ContentItem>> _pagedEnumerableConverter;

		public WritableContentItemListConverter(ContentItemConverter contentItemConverter, JsonConverter<IPagedEnumerable<ContentItem>> pagedEnumerableConverter)
		{
			_contentItemConverter = contentItemConverter;
			_pagedEnumerableConverter = pagedEnumerableConverter;
		}

		public override void Write(Utf8JsonWriter writer, IPagedEnumerable<ContentItem> value, JsonSerializerOptions options)
		{
			_pagedEnumerableConverter.Write(writer, value, options);
		}

		public override IPagedEnumerable<ContentItem> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			return ReadContentTypesAndItemList(ref reader, _contentItemConverter, options);
		}

		internal static IPagedEnumerable<ContentItem> ReadContentTypesAndItemList(ref Utf8JsonReader reader, ContentItemConverter contentItemConverter, JsonSerializerOptions options)
		{
			List<ContentItem>? contentItemList = null;
			// Defaults for absent fields: page index 0, page size 100, total count -1.
			int pageIndex = default;
			int pageSize = 100;
			int totalCount = -1;
			List<ContentType>? contentTypeList = null;
			string? currentProperty = null;
			// Stops at the end object at the list object's own depth; the end objects of nested
			// objects, which this loop walks through, are deeper.
			var depth = reader.CurrentDepth;
			while (reader.Read() && (reader.TokenType != JsonTokenType.EndObject || reader.CurrentDepth > depth))
			{
				switch (reader.TokenType)
				{
					case JsonTokenType.PropertyName:
						currentProperty = reader.GetString();
						break;

					case JsonTokenType.StartArray:
						// contentTypes must come before Items for its types to be used; if Items
						// comes first, the map is empty and each item's type is resolved through
						// the converter's resolver.
						if ("contentTypes".Equals(currentProperty, StringComparison.OrdinalIgnoreCase))
							contentTypeList = JsonSerializer.Deserialize<List<ContentType>>(ref reader, options);
						else if ("Items".Equals(currentProperty, StringComparison.OrdinalIgnoreCase))
						{
							contentItemList = new List<ContentItem>();

							var contentTypes = contentTypeList?.ToDictionary(c => c.Key, c => (IContentType)c, StringComparer.OrdinalIgnoreCase)
								?? new Dictionary<string, IContentType>();

							// Each Read lands on an item's StartObject, and ReadContentItem leaves
							// the reader on that item's EndObject, so the next Read reaches the
							// following item or the array's end.
							while (reader.Read() && reader.TokenType != JsonTokenType.EndArray)
							{
								contentItemList.Add(contentItemConverter.ReadContentItem(ref reader, contentTypes, options));
							}
						}
						else
							reader.Skip();
						break;

					case JsonTokenType.Number:
						if ("PageIndex".Equals(currentProperty, StringComparison.OrdinalIgnoreCase))
							pageIndex = reader.GetInt32();
						else if ("PageSize".Equals(currentProperty, StringComparison.OrdinalIgnoreCase))
							pageSize = reader.GetInt32();
						else if ("TotalItemCount".Equals(currentProperty, StringComparison.OrdinalIgnoreCase))
							totalCount = reader.GetInt32();
						break;
				}
			}

			// A missing Items array gives an empty page that still carries the parsed paging
			// values.
			return (contentItemList ?? Enumerable.Empty<ContentItem>()).Create(pageIndex, pageSize, totalCount);
		}
	}
}
