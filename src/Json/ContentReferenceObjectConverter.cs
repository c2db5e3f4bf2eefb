/*
 * Serializes ContentReference as an ordinary JSON object. It calls JsonSerializer with a copy of
 * the options from which the first converter claiming ContentReference has been removed; without
 * that removal the serializer would select a ContentReference converter again and recurse.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.Json
{
	internal class ContentReferenceObjectConverter : JsonConverter<ContentReference>
	{
		/// <summary>
		/// Built lazily from the options of the first call and reused on every later call, whatever
		/// options those calls pass.
		/// </summary>
		private JsonSerializerOptions? _optionsWithoutContentReferenceConverter;

		public override ContentReference? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			try
			{
				return JsonSerializer.Deserialize<ContentReference>(ref reader, GetOptions(options));
			}
			catch (JsonException ex)
			{
				// Rethrows with only the message, so the inner exception and its path information
				// are not carried over.
				throw new JsonException(ex.Message);
			}
		}

		public override void Write(Utf8JsonWriter writer, ContentReference value, JsonSerializerOptions options)
			=> JsonSerializer.Serialize(writer, value, GetOptions(options));

		private JsonSerializerOptions GetOptions(JsonSerializerOptions options)
		{
			// We need options without the content reference uri converter, otherwise we end in an infinite loop
			if (_optionsWithoutContentReferenceConverter == null)
			{
				_optionsWithoutContentReferenceConverter = new JsonSerializerOptions(options);
				var converter = _optionsWithoutContentReferenceConverter.Converters.FirstOrDefault(x => x.CanConvert(typeof(ContentReference)));
				if (converter != null)
					_optionsWithoutContentReferenceConverter.Converters.Remove(converter);
			}

			return _optionsWithoutContentReferenceConverter;
		}
	}
}
