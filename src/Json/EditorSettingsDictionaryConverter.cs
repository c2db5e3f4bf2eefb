/*
 * Converts editor settings dictionaries. Reading collects a JSON object as name-to-JsonElement
 * pairs and stores each through Set. Writing emits an object whose names follow the naming policy
 * and whose values are the value member of each stored entry. The read-only converter delegates to
 * the writable one, converting with AsReadOnly and AsWritable.
 */
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.Json
{
	internal class ReadOnlyEditorSettingsDictionaryConverter : JsonConverter<IEditorSettingsDictionary>
	{
		private readonly EditorSettingsDictionaryConverter _converter = new EditorSettingsDictionaryConverter();

		public override IEditorSettingsDictionary? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			return _converter.Read(ref reader, typeof(EditorSettingsDictionary), options)?.AsReadOnly();
		}

		public override void Write(Utf8JsonWriter writer, IEditorSettingsDictionary value, JsonSerializerOptions options)
			=> _converter.Write(writer, value.AsWritable(), options);
	}

	internal class EditorSettingsDictionaryConverter : JsonConverter<EditorSettingsDictionary>
	{
		public override void Write(Utf8JsonWriter writer, EditorSettingsDictionary value, JsonSerializerOptions options)
		{
			writer.WriteStartObject();

			foreach (var kvp in value)
			{
				writer.WritePropertyName(options.PropertyNamingPolicy?.ConvertName(kvp.Key) ?? kvp.Key);
				// Each stored value is parsed back into JSON and only its value member is written;
				// GetProperty throws KeyNotFoundException when that member is missing, so stored
				// entries must be objects with a value field.
				var editorSetting = JsonSerializer.Deserialize<JsonElement>(kvp.Value, options);
				editorSetting.GetProperty("value").WriteTo(writer);
			}

			writer.WriteEndObject();
		}

		public override EditorSettingsDictionary? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			// A JSON null yields null, not an empty dictionary.
			var keyValuePairs = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(ref reader, options);
			if (keyValuePairs != null)
			{
				var dict = new EditorSettingsDictionary();
				foreach (var kvp in keyValuePairs)
				{
					dict.Set(kvp.Key, kvp.Value);
				}

				return dict;
			}

			return null;
		}
	}
}
