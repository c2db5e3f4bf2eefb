/*
 * Produces the converter for paged lists of content items, choosing by element type. Lists of
 * IContentItem get ContentItemListConverter, and any other type accepted by CanConvert gets
 * WritableContentItemListConverter. Both share the injected ContentItemConverter and wrap a
 * paged-enumerable converter created for the matching list type.
 */
using Dalnonix.Cms.Preview1.Json;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.Json
{
	internal class ContentItemListConverterFactory : JsonConverterFactory
	{
		private readonly ContentItemConverter _contentItemConverter;

		public ContentItemListConverterFactory(ContentItemConverter contentItemConverter)
		{
			_contentItemConverter = contentItemConverter;
		}

		public override bool CanConvert(Type typeToConvert)
			=> typeof(IPagedEnumerable<ContentItem>).IsAssignableFrom(typeToConvert)
				|| typeof(IPagedEnumerable<IContentItem>).IsAssignableFrom(typeToConvert);

		public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options)
		{
			var pagedEnumerableConverter = new PagedEnumerableConverterFactory();
			// Only the first generic argument is checked; indexing it throws if the type has no
			// generic arguments.
			if (typeToConvert.GetGenericArguments()[0] == typeof(IContentItem))
				return new ContentItemListConverter(
					_contentItemConverter,
					(JsonConverter<IPagedEnumerable<IContentItem>>)pagedEnumerableConverter.CreateConverter(typeof(IPagedEnumerable<IContentItem>), options));


			return new WritableContentItemListConverter(
					_contentItemConverter,
					(JsonConverter<IPagedEnumerable<ContentItem>>)pagedEnumerableConverter.CreateConverter(typeof(IPagedEnumerable<ContentItem>), options));

		}
	}
}
