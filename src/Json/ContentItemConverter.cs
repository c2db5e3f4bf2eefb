/*
 * Converts content items to and from JSON. Read accepts either a bare item object or an envelope
 * whose first property is contentTypes, followed by an item object. For the item, Read parses the
 * top-level fields into a case-insensitive name-to-value map. It keeps a copy of the reader at the
 * properties object and replays it only once the content type is known, because decoding custom
 * properties needs that type. Content types come first from the envelope's list, then from the
 * injected resolver, called synchronously. Write emits the top-level fields, leaving most empty
 * ones out, then hands properties to ContentDataPropertiesConverter.
 */
using Dalnonix.Cms.Preview1.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.Json
{
	internal class ContentItemConverter : JsonConverter<IContentItem>
	{
		private readonly IContentTypeResolver _contentTypeResolver;
		/// <summary>
		/// Passed to ReadContentItem for bare items, so every lookup misses and resolution falls
		/// through to the resolver; nothing in this class adds entries to it.
		/// </summary>
		private readonly Dictionary<string, IContentType> _emptyContentTypes = new Dictionary<string, IContentType>();

		public ContentItemConverter(IContentTypeResolver contentTypeResolver)
		{
			_contentTypeResolver = contentTypeResolver;
		}

		/// <summary>
		/// Status and properties are always written, even when empty; the string and date fields
		/// are left out when null, and the strings written with WriteStringValueIfNotNullOrEmpty
		/// are also left out when empty.
		/// </summary>
		public override void Write(Utf8JsonWriter writer, IContentItem value, JsonSerializerOptions options)
		{
			writer.WriteStartObject();
			writer.WriteStringValueIfNotNullOrEmpty("key", value.Key);
			writer.WriteStringValueIfNotNullOrEmpty("locale", value.Locale);
			writer.WritePrimitivePropertyIfNotNull("version", value.Version);
			writer.WriteStringValueIfNotNullOrEmpty("contentType", value.ContentType);
			writer.WriteStringValueIfNotNullOrEmpty("displayName", value.DisplayName);
			writer.WriteDatePropertyIfNotNull("published", value.Published, options);
			writer.WriteDatePropertyIfNotNull("expired", value.Expired, options);
			writer.WritePropertyName("status");
			JsonSerializer.Serialize(writer, value.Status, options);
			// Serialized through options, so a date converter registered there applies; the
			// property is omitted entirely when the nullable has no value.
			if (value.DelayPublishUntil.HasValue)
			{
				writer.WritePropertyName("delayPublishUntil");
				JsonSerializer.Serialize(writer, value.DelayPublishUntil, options);
			}
			writer.WritePrimitivePropertyIfNotNull("lastModifiedBy", value.LastModifiedBy);
			writer.WritePrimitivePropertyIfNotNull("container", value.Container);
			writer.WritePrimitivePropertyIfNotNull("owner", value.Owner);
			writer.WritePrimitivePropertyIfNotNull("routeSegment", value.RouteSegment);
			writer.WriteDatePropertyIfNotNull("lastModified", value.LastModified, options);
			writer.WritePropertyName("properties");
			ContentDataPropertiesConverter.Write(writer, value.Properties, options);
			writer.WriteEndObject();
		}

		public override IContentItem Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		{
			// The reader sits on the item's StartObject here. Envelope detection requires
			// contentTypes to be the very first property; an object that lists item first is read
			// as a bare item, whose unknown fields are skipped.
			if (IncludesContentTypes(reader))
				return ReadContentTypesAndItem(ref reader, options);

			return ReadContentItem(ref reader, _emptyContentTypes, options);
		}

		/// <summary>
		/// Takes the reader by value, so this Read advances only a copy and the caller's reader
		/// stays on the StartObject, giving a one-token lookahead.
		/// </summary>
		private static bool IncludesContentTypes(Utf8JsonReader reader)
		{
			return reader.Read() && reader.TokenType == JsonTokenType.PropertyName && "contentTypes".Equals(reader.GetString(), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Returns null when the envelope has no item object. Arrays other than contentTypes and
		/// objects other than item are skipped whole.
		/// </summary>
		internal ContentItem? ReadContentTypesAndItem(
			ref Utf8JsonReader reader,
			JsonSerializerOptions options)
		{
			ContentItem? contentItem = null;
			List<ContentType>? contentTypeList = null;
			string? currentProperty = null;
			// Stops at the envelope's end object; nested values are consumed by the cases below.
			while (reader.Read() && reader.TokenType != JsonTokenType.EndObject)
			{
				switch (reader.TokenType)
				{
					case JsonTokenType.PropertyName:
						currentProperty = reader.GetString();
						break;

					case JsonTokenType.StartArray:
						if ("contentTypes".Equals(currentProperty, StringComparison.OrdinalIgnoreCase))
							contentTypeList = JsonSerializer.Deserialize<List<ContentType>>(ref reader, options);
						else
							reader.Skip();
						break;

					case JsonTokenType.StartObject:
						if ("item".Equals(currentProperty, StringComparison.OrdinalIgnoreCase))
						{
							// Keys are compared case-insensitively, so two content types whose
							// keys differ only in case make ToDictionary throw ArgumentException.
							var contentTypes = contentTypeList?.ToDictionary(c => c.Key, c => (IContentType)c, StringComparer.OrdinalIgnoreCase)
								?? new Dictionary<string, IContentType>();
							contentItem = ReadContentItem(ref reader, contentTypes, options);
						}
						else
							reader.Skip();
						break;

					default:
						reader.Skip();
						break;
				}
			}

			return contentItem;
		}

		/// <summary>
		/// Expects the reader on an item's StartObject and leaves it on the matching EndObject,
		/// which lets the list reader call it once per item in sequence.
		/// </summary>
		internal ContentItem ReadContentItem(
			ref Utf8JsonReader reader,
			Dictionary<string, IContentType> contentTypes,
			JsonSerializerOptions options)
		{
			string currentProperty = string.Empty;

			Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

			bool hasProperties = false;
			// A snapshot of the reader taken at the properties StartObject; because Utf8JsonReader
			// is a struct, the copy freezes that position, so the object can be read again after
			// the main reader has moved past it.
			var customReader = new Utf8JsonReader();
			try
			{
				while (reader.Read() && reader.TokenType != JsonTokenType.EndObject)
				{
					switch (reader.TokenType)
					{
						case JsonTokenType.PropertyName:
							currentProperty = reader.GetString() ?? "";
							break;
						case JsonTokenType.StartObject:
							if (currentProperty.Equals("properties", StringComparison.OrdinalIgnoreCase))
							{
								// We deserialize the properties when we have identified the content type
								customReader = reader;
								hasProperties = true;
								// Moves the main reader to the properties EndObject so the loop
								// continues with the next top-level field, which may be the
								// contentType still needed.
								reader.TrySkip();
							}
							else
							{
								// An unknown name is skipped, while a known string or date name on
								// an object makes GetString or GetDateTimeOffset throw
								// InvalidOperationException, which the catch below turns into a
								// JsonException.
								ReadProperty(currentProperty, ref reader);
							}
							break;

						// Null tokens match no case, so a JSON null leaves the field absent and
						// CreateContentItem falls back to its default.
						case JsonTokenType.StartArray:
						case JsonTokenType.String:
						case JsonTokenType.Number:
						case JsonTokenType.True:
						case JsonTokenType.False:
							object? value = ReadProperty(currentProperty, ref reader);
							if (value != null)
								properties[currentProperty] = value;
							break;
					}
				}
				// Without a properties object, or when no content type resolves, the item is built
				// with an empty property dictionary.
				if (hasProperties)
				{
					// Now that we have evaluated all properties, we should have resolved the content type
					var contentType = ResolveContentType(properties, contentTypes);
					if (contentType != null)
					{
						var customProperties = ContentDataPropertiesConverter.Read(
							ref customReader,
							contentType,
							key =>
							{
								if (contentTypes.TryGetValue(key, out var contentType))
									return contentType;

								// Fallback for when we don't have the information beforehand
								// Here we probably end up with a not so detailed content type
								// but we have little choice when we don't have the information available.
								return _contentTypeResolver.ResolveAsync(key).GetAwaiter().GetResult();
							},
							options);

						return CreateContentItem(properties, customProperties);
					}
				}
			}
			catch (Exception ex) when (ex is InvalidOperationException || ex is FormatException)
			{
				// currentProperty becomes the exception's Path, naming the field being read when
				// parsing failed; other exception types propagate unchanged.
				throw new JsonException(ex.Message, currentProperty, null, null, ex);
			}

			return CreateContentItem(properties);
		}

		/// <summary>
		/// Example: if contentType "article" is in contentTypes, TryGetValue fills contentType and
		/// returns true, the negated test fails and no resolver call happens; if it is absent,
		/// ResolveAsync runs. The item key is tried only when the result is still null.
		/// </summary>
		private IContentType? ResolveContentType(IDictionary<string, object> properties, Dictionary<string, IContentType> contentTypes)
		{
			IContentType? contentType = null;

			if (properties.TryGetValue("contentType", out var contentTypeKeyObj)
				&& contentTypeKeyObj is string contentTypeKey
				&& !string.IsNullOrEmpty(contentTypeKey)
				&& !contentTypes.TryGetValue(contentTypeKey, out contentType))
			{
				contentType = _contentTypeResolver.ResolveAsync(contentTypeKey).GetAwaiter().GetResult();
			}

			if (contentType == null
				&& properties.TryGetValue("key", out var keyObj)
				&& keyObj is string key
				&& !string.IsNullOrEmpty(key))
			{
				contentType = _contentTypeResolver.ResolveFromContentAsync(key).GetAwaiter().GetResult();
			}

			return contentType;
		}
		
		/// <summary>
		/// Returns the typed value for a known top-level name, matched case-insensitively, and null
		/// for any other name after skipping its value. version is read as a string, so a numeric
		/// version makes GetString throw.
		/// </summary>
		private static object? ReadProperty(
			string currentProperty,
			ref Utf8JsonReader reader)
		{
			switch (currentProperty.ToLowerInvariant())
			{
				case "key":
				case "locale":
				case "displayname":
				case "contenttype":
				case "lastmodifiedby":
				case "container":
				case "owner":
				case "routesegment":
				case "version":
					return reader.GetString();

				case "status":
					// Uses VersionStatus's explicit conversion from string; the null-forgiving
					// operator holds because null tokens never reach this method.
					return (VersionStatus)reader.GetString()!;

				case "published":
				case "lastmodified":
				case "expired":
				case "delaypublishuntil":
					return reader.GetDateTimeOffset();

				default:
					reader.Skip();
					break;
			}
			return null;
		}

		/// <summary>
		/// The camel-case lookups match whatever casing the JSON used, because the map is
		/// case-insensitive. Missing fields become empty strings, null or default, and each cast
		/// relies on the type ReadProperty produced for that name.
		/// </summary>
		private static ContentItem CreateContentItem(
			Dictionary<string, object?> properties,
			ContentPropertyDictionary? customProperties = null)
		{
			var key = properties.TryGetValue("key", out var valueObj)
				&& valueObj is string value
					? value : string.Empty;

			var contentType = properties.TryGetValue("contentType", out var ctObj)
				&& ctObj is string ct
					? ct : string.Empty;

			return new ContentItem(contentType, key)
			{
				Version = properties.TryGetValue("version", out var versionObj) ? (string)versionObj! : string.Empty,
				Locale = properties.TryGetValue("locale", out var localeObj) ? (string)localeObj! : string.Empty,
				Container = properties.TryGetValue("container", out var containerObj) ? (string?)containerObj : null,
				Owner = properties.TryGetValue("owner", out var ownerObj) ? (string?)ownerObj : null,
				DisplayName = properties.TryGetValue("displayName", out var displayNameObj) ? (string)displayNameObj! : string.Empty,
				Published = properties.TryGetValue("published", out var publishedObj) ? (DateTimeOffset?)publishedObj : null,
				Expired = properties.TryGetValue("expired", out var expiredObj) ? (DateTimeOffset?)expiredObj : null,
				Status = properties.TryGetValue("status", out var statusObj) ? (VersionStatus)statusObj! : default,
				LastModified = properties.TryGetValue("lastModified", out var lastModifiedObj) ? (DateTimeOffset)lastModifiedObj! : default,
				LastModifiedBy = properties.TryGetValue("lastModifiedBy", out var lastModifiedByObj) ? (string)lastModifiedByObj! : string.Empty,
				DelayPublishUntil = properties.TryGetValue("delayPublishUntil", out var delayPublishUntilObj) ? (DateTimeOffset?)delayPublishUntilObj : null,
				RouteSegment = properties.TryGetValue("routeSegment", out var routeSegmentObj) ? (string)routeSegmentObj! : string.Empty,
				Properties = customProperties ?? new ContentPropertyDictionary()
			};
		}
	}
}
