/*
 * Converts paged lists of read-only content items. Reading goes through the list reader shared
 * with WritableContentItemListConverter and then maps each item to its read-only form. Writing is
 * delegated to the paged-enumerable converter supplied by the factory.
 */
using Dalnonix.Cms.Preview1.Json;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.Json
{
	internal class ContentItemListConverter : JsonConverter<IPagedEnumerable<IContentItem>>
	{
		private readonly ContentItemConverter _contentItemConverter;
		private readonly JsonConverter<IPagedEnumerable<IContentItem>> _pagedEnumerableConverter;
		public ContentItemListConverter(ContentItemConverter contentItemConverter, JsonConverter<IPagedEnumerable<IContentItem>> pagedEnumerableConverter)
		{
			_contentItemConverter = contentItemConverter;
			_pagedEnumerableConverter = pagedEnumerableConverter;
		}

		public override void Write(Utf8JsonWriter writer, IPagedEnumerable<IContentItem> value, JsonSerializerOptions options)
		{
			_pagedEnumerableConverter.Write(writer, value, options);
		}

		public override IPagedEnumerable<IContentItem> Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			var contentItemList = WritableContentItemListConverter.ReadContentTypesAndItemList(ref reader, _contentItemConverter, options);

			// Page index, size and total count are copied from the parsed list, so the read-only
			// projection keeps the same paging.
			return contentItemList.Select(w => w.AsReadOnly()).Create(contentItemList.PageIndex, contentItemList.PageSize, contentItemList.TotalItemCount);
		}
	}
}
