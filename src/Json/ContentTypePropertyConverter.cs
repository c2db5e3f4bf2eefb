/*
 * Deserializes content type property definitions polymorphically. A first pass over a copy of the
 * reader collects the type, format, content type and item descriptors, and
 * ContentTypePropertyFactory maps them to a concrete ContentTypeProperty subclass. The real reader
 * is then deserialized as that subclass. The read-only converter deserializes a
 * ContentTypeProperty and returns its read-only form. Both converters write using the value's
 * runtime type, so subclass members are included.
 */
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.Json
{
	internal class ReadOnlyContentTypePropertyConverter : JsonConverter<IContentTypeProperty>
	{
		public override IContentTypeProperty? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			var propertyType = JsonSerializer.Deserialize<ContentTypeProperty>(ref reader, options);
			if (propertyType != null)
				return (IContentTypeProperty)((IWritable)propertyType).AsReadOnly();

			return null;
		}

		public override void Write(Utf8JsonWriter writer, IContentTypeProperty value, JsonSerializerOptions options)
		{
			JsonSerializer.Serialize(writer, value, value.GetType(), options);
		}
	}

	internal class ContentTypePropertyConverter : JsonConverter<ContentTypeProperty>
	{
		public override void Write(Utf8JsonWriter writer, ContentTypeProperty value, JsonSerializerOptions options)
		{
			JsonSerializer.Serialize(writer, value, value.GetType(), options);
		}

		public override ContentTypeProperty? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			if (reader.TokenType == JsonTokenType.Null)
			{
				return null;
			}
			// The reader is passed by value, so the scan doesn't move this reader, which stays on
			// the StartObject for the full deserialization below.
			var propertyTypeInfo = ReadPropertyTypeInfo(reader, options);

			var instanceType = ContentTypePropertyFactory.GetPropertyType(propertyTypeInfo);
			return (ContentTypeProperty?)JsonSerializer.Deserialize(ref reader, instanceType, options);
		}

		/// <summary>
		/// Only top-level names reach the switch, because each handled value is consumed whole and
		/// other values are skipped; fields that are missing keep their defaults.
		/// </summary>
		private static PropertyTypeInfo ReadPropertyTypeInfo(Utf8JsonReader reader, JsonSerializerOptions options)
		{
			if (reader.TokenType != JsonTokenType.StartObject)
			{
				throw new JsonException($"Unexpected JSON token '{reader.TokenType}'.");
			}
			PropertyTypeInfo typeInfo = default;

			while (reader.Read() && reader.TokenType != JsonTokenType.EndObject)
			{
				if (reader.TokenType == JsonTokenType.PropertyName)
				{
					switch (reader.GetString()?.ToLowerInvariant())
					{
						case "type":
							// Deserialize steps from the property name to its value by itself,
							// whereas contenttype and format call Read explicitly before
							// GetString.
							typeInfo.Type = JsonSerializer.Deserialize<PropertyDataType>(ref reader, options);
							break;
						case "contenttype":
							reader.Read();
							typeInfo.ContentType = reader.GetString() ?? "";
							break;
						case "format":
							reader.Read();
							typeInfo.Format = reader.GetString() ?? "";
							break;
						case "items":
							var item = JsonSerializer.Deserialize<GenericListItem>(ref reader, options);
							// A null items value throws a JsonException that carries no message.
							if (item == null)
								throw new JsonException();
							typeInfo.ItemType = item.Type;
							typeInfo.ItemFormat = item.Format ?? "";
							typeInfo.ItemContentType = item.ContentType ?? "";
							break;
						default:
							reader.TrySkip();
							break;
					}
				}
			}

			return typeInfo;
		}
	}
}
