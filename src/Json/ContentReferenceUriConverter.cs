/*
 * Represents a ContentReference as a single JSON string, parsed with ContentReference.TryParse on
 * read and produced with ToString on write.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.Json
{
	internal class ContentReferenceUriConverter : JsonConverter<ContentReference>
	{
		public override ContentReference? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			// JSON null yields null; a string that fails to parse, or any other token such as a
			// number or object, raises JsonException.
			if (reader.TokenType == JsonTokenType.Null)
			{
				return null;
			}
			else if (reader.TokenType == JsonTokenType.String)
			{
				var referenceString = reader.GetString();
				if (referenceString != null)
				{
					if (ContentReference.TryParse(referenceString, out var reference))
						return reference;

					throw new JsonException("The JSON value could not be converted to a ContentReference.");
				}
				return null;
			}

			throw new JsonException("The JSON value could not be converted to a ContentReference.");
		}

		public override void Write(Utf8JsonWriter writer, ContentReference value, JsonSerializerOptions options)
		{
			writer.WriteStringValue(value.ToString());
		}
	}
}
