/*
 * Reads a content item's property object from JSON, guided by a content type's property
 * definitions, and writes a property dictionary back out. Read walks the object one token at a
 * time, looks up each member name in the content type, and dispatches on the defined data type.
 * Lists become a typed List<T>. Components and content components recurse into InternalRead with a
 * new context, and that context's dotted ParentProperty path grows so that errors name the failing
 * member. Each read helper returns with the reader on the last token of the value it consumed, so
 * the caller's loop resumes at the next member.
 */
using System.Collections;
using System.Text.Json;
using System.Web;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content.Models.Json;

internal class ContentDataPropertiesConverter
{
    /// <summary>
    /// Carries the content type whose definitions drive the read, the resolver for nested component
    /// types, and the serializer options. It also carries the dotted path used in error messages,
    /// which starts at "properties" and is extended for each nested component.
    /// </summary>
    private record struct PropertyDeserializationContext(
        IContentType ContentType,
        Func<string, IContentType> ContentTypeResolver,
        JsonSerializerOptions Options,
        string ParentProperty = "properties");

    private record struct ContentComponentDeserializationContext(
        IContentType ContentType,
        ContentReference Reference,
        ContentPropertyDictionary ContentProperties,
        IList<string> Segments,
        string SegmentGroup,
        string DisplayOption,
        string Name);

    private static readonly IList<string> EmptySegments = new List<string>();

    public static ContentPropertyDictionary Read(ref Utf8JsonReader reader, IContentType currentContentType,
        Func<string, IContentType> contentTypeResolver, JsonSerializerOptions options)
        => InternalRead(ref reader,
            new PropertyDeserializationContext(currentContentType, contentTypeResolver, options));

    private static ContentPropertyDictionary InternalRead(ref Utf8JsonReader reader,
        PropertyDeserializationContext context)
    {
        // Any token other than an object is an error naming the path, so the tokens that follow
        // it are never read as this object's members.
        if (reader.TokenType != JsonTokenType.StartObject)
        {
            throw new JsonException("Could not read value as content data. Expected object.",
                context.ParentProperty, null, null);
        }

        // The result is built from the current content type's property definitions, and values are
        // then assigned into it by member name.
        var properties = new ContentPropertyDictionary(context.ContentType.Properties);
        // Holds the most recent member name, and the value token that follows is stored under it.
        var currentProperty = string.Empty;
        var foundEnd = false;

        while (!foundEnd && reader.Read())
        {
            switch (reader.TokenType)
            {
                case JsonTokenType.PropertyName:
                    currentProperty = reader.GetString() ?? string.Empty;
                    continue;
                // Nested objects and arrays are fully consumed by ReadProperty or Skip, so any
                // EndObject seen here belongs to this object.
                case JsonTokenType.EndObject:
                    foundEnd = true;
                    continue;
                // A null is stored without consulting the definitions, so it is accepted for
                // unknown names and list properties alike.
                case JsonTokenType.Null:
                    properties[currentProperty] = null;
                    continue;
                case JsonTokenType.StartObject
                    or JsonTokenType.StartArray
                    or JsonTokenType.String
                    or JsonTokenType.Number
                    or JsonTokenType.True
                    or JsonTokenType.False:
                    properties[currentProperty] = ReadProperty(ref reader, currentProperty, context);
                    continue;
            }
        }

        return properties;
    }

    private static object? ReadProperty(ref Utf8JsonReader reader, string currentProperty,
        PropertyDeserializationContext context)
    {
        // Skip consumes the whole value, nested containers included, so an unknown member can hold
        // any JSON without breaking the outer loop.
        if (!context.ContentType.Properties.TryGetValue(currentProperty, out var prop))
        {
            reader.Skip();
            return null;
        }

        if (prop is IListProperty listProperty)
        {
            if (reader.TokenType != JsonTokenType.StartArray)
            {
                throw new JsonException("Could not read value as a list. Expected array.",
                    context.ParentProperty + "." + currentProperty, null, null);
            }

            // Reflection builds a list whose element type matches the item data type. For example,
            // Integer items give a List<int>, and types with no mapping, such as Url, give a
            // List<object>.
            var itemType = ResolveNetType(listProperty.Items.Type);
            var list = (Activator.CreateInstance(typeof(List<>).MakeGenericType(itemType)) as IList)!;
            // The index starts at -1 so that the first item's path is, for example,
            // "properties.tags[0]".
            var index = -1;
            while (reader.Read() && reader.TokenType != JsonTokenType.EndArray)
            {
                index++;
                // Items that read as null are dropped, so the list can be shorter than the array,
                // while later indices in error paths still count the dropped positions.
                if (ReadValue(ref reader, $"{currentProperty}[{index}]", listProperty.Items.Type,
                        (listProperty.Items as IComponentListItem)?.ContentType, context)
                    is { } itemValue)
                {
                    list.Add(itemValue);
                }
            }

            return list;
        }

        return ReadValue(ref reader, currentProperty, prop.Type,
            (prop as IComponentProperty)?.ContentType, context);
    }

    /// <summary>
    /// Switches on the data type's string form. A token of the wrong kind makes the reader's Get
    /// methods throw, and that exception is rewrapped below with this member's path.
    /// </summary>
    private static object? ReadValue(ref Utf8JsonReader reader, string currentProperty,
        PropertyDataType type, string? contentType, PropertyDeserializationContext context)
    {
        string CurrentPropertyPath() => context.ParentProperty + "." + currentProperty;

        try
        {
            switch (type.ToString())
            {
                case PropertyDataTypeKey.Binary:
                    return new Uri(reader.GetString()!, UriKind.RelativeOrAbsolute);
                case PropertyDataTypeKey.String:
                    return reader.GetString();
                case PropertyDataTypeKey.Url:
                    return reader.GetAndValidateUrl(CurrentPropertyPath());
                case PropertyDataTypeKey.Boolean:
                    return reader.GetBoolean();
                case PropertyDataTypeKey.Integer:
                    return reader.GetInt32();
                case PropertyDataTypeKey.Float:
                    return reader.GetAndValidateDouble(CurrentPropertyPath());
                case PropertyDataTypeKey.DateTime:
                    return reader.GetDateTimeOffset();
                case PropertyDataTypeKey.ContentReference:
                    // Only the bare member name is passed, because ReadContentReference prefixes
                    // ParentProperty itself.
                    return ReadContentReference(ref reader, currentProperty, context);
                case PropertyDataTypeKey.Content:
                    // Nested reads get the path extended by this member, so an error deep inside
                    // names something like "properties.hero.content.title".
                    return ReadContentComponent(ref reader,
                        context with { ParentProperty = CurrentPropertyPath() });
                case PropertyDataTypeKey.Component:
                    return ReadComponent(ref reader, contentType!,
                        context with { ParentProperty = CurrentPropertyPath() });
                // Data types without a case are skipped and read as null rather than failing.
                default:
                    reader.Skip();
                    return null;
            }
        }
        catch (Exception e) when (e is InvalidOperationException or FormatException)
        {
            throw new JsonException(e.Message, CurrentPropertyPath(), null, null, e);
        }
    }

    private static ContentData? ReadComponent(ref Utf8JsonReader reader, string contentType,
        PropertyDeserializationContext context)
    {
        // An unresolvable component type, or a null value, skips the value and yields null instead
        // of failing.
        var contentData = context.ContentTypeResolver(contentType);
        if (contentData is null || reader.TokenType == JsonTokenType.Null)
        {
            reader.Skip();
            return null;
        }

        // The nested object is read against the component's own content type, while the path set
        // by ReadValue is kept.
        return new ContentData(contentData)
        {
            Properties = InternalRead(ref reader, context with { ContentType = contentData })
        };
    }

    private static ContentComponent? ReadContentComponent(ref Utf8JsonReader reader,
        PropertyDeserializationContext context)
    {
        // Content components must be objects, where a component list item may also be null; any
        // other token is an error naming the path.
        if (reader.TokenType != JsonTokenType.StartObject)
        {
            throw new JsonException("Could not read value as Content component. Expected object.",
                context.ParentProperty, null, null);
        }

        var foundProperty = false;
        var component = new ContentComponent();
        // Captured once so that errors about contentType report the path of the component itself.
        var componentPath = context.ParentProperty;

        while (reader.Read() && reader.TokenType != JsonTokenType.EndObject)
        {
            if (reader.TokenType == JsonTokenType.PropertyName)
            {
                foundProperty = true;
                var property = reader.GetString();
                // Advances from the member name to its value token, which each case then reads or
                // skips.
                reader.Read();
                // Member names are matched case-insensitively, so "ContentType" and "contenttype"
                // are treated the same.
                switch (property?.ToLowerInvariant())
                {
                    case "contenttype":
                        var contentType = reader.GetString();
                        // An empty type key is ignored, which leaves ContentType unset, so a later
                        // "content" member fails.
                        if (string.IsNullOrEmpty(contentType)) continue;

                        var contentTypeProps = context.ContentTypeResolver(contentType);
                        if (contentTypeProps is null)
                            throw new JsonException(
                                $"Unable to find a content type '{contentType}'. Please ensure that the provided content type key matches an existing content type.",
                                componentPath + "." + property, null, null);

                        // Swaps the content type used by later members. This is why "content" must
                        // come after "contentType": its properties are read against
                        // context.ContentType.
                        context = context with { ContentType = contentTypeProps };
                        component.ContentType = contentType;
                        continue;
                    case "reference":
                        // A null reference becomes ContentReference.Empty rather than null.
                        component.Reference = ReadContentReference(ref reader, property, context)
                                              ?? ContentReference.Empty;
                        continue;
                    case "segments":
                        // Segments are appended, so a repeated "segments" member accumulates
                        // entries from both arrays.
                        component.Segments.AddRange(JsonSerializer.Deserialize<List<string>>(ref reader,
                                context.Options)
                            ?? Enumerable.Empty<string>());
                        continue;
                    case "segmentationgroup":
                        component.SegmentationGroup = reader.GetString() ?? "";
                        continue;
                    case "displayoption":
                        component.DisplayOption = reader.GetString() ?? "";
                        continue;
                    case "name":
                        component.Name = reader.GetString() ?? "";
                        continue;
                    case "content":
                        if (reader.TokenType == JsonTokenType.Null)
                        {
                            component.Content = null;
                            continue;
                        }

                        if (string.IsNullOrEmpty(component.ContentType))
                            throw new JsonException(
                                $"Member 'contentType' must be specified before 'content' for content components.",
                                context.ParentProperty, null, null);

                        component.Content = new ContentData(context.ContentType)
                        {
                            Properties = InternalRead(ref reader, context with
                            {
                                ParentProperty = context.ParentProperty + "." + property
                            })
                        };
                        continue;
                    default:
                        // TrySkip consumes the value of an unrecognised member, nested containers
                        // included, before the loop reads the next name.
                        reader.TrySkip();
                        break;
                }
            }
        }

        // An object with no members, such as "{}", yields null instead of an empty component.
        return foundProperty ? component : null;
    }

    private static ContentReference? ReadContentReference(ref Utf8JsonReader reader, string? currentProperty,
        PropertyDeserializationContext context)
    {
        try
        {
            // Parsing is left to whatever converter the options use for ContentReference. Its
            // JsonException is rewrapped with the member path and the expected URI format, and the
            // original is kept as the inner exception.
            return JsonSerializer.Deserialize<ContentReference>(ref reader, context.Options);
        }
        catch (JsonException e)
        {
            throw new JsonException(
                "Could not read value as 'ContentReference'. Expected content URI with format 'cms://content/<key>'.",
                context.ParentProperty + "." + currentProperty, null, null, e);
        }
    }

    /// <summary>
    /// Gives the element type for list properties. The Content and Component types map to
    /// interfaces, so lists of either hold components of any concrete type.
    /// </summary>
    private static Type ResolveNetType(PropertyDataType propertyDataType) => propertyDataType.ToString() switch
    {
        PropertyDataTypeKey.Binary => typeof(Uri),
        PropertyDataTypeKey.String => typeof(string),
        PropertyDataTypeKey.Boolean => typeof(bool),
        PropertyDataTypeKey.Integer => typeof(int),
        PropertyDataTypeKey.Float => typeof(double),
        PropertyDataTypeKey.DateTime => typeof(DateTimeOffset),
        PropertyDataTypeKey.ContentReference => typeof(ContentReference),
        PropertyDataTypeKey.Content => typeof(IContentComponent),
        PropertyDataTypeKey.Component => typeof(IContentData),
        _ => typeof(object)
    };

    public static void Write(Utf8JsonWriter writer, IReadOnlyDictionary<string, object?> properties,
        JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        foreach (var (name, value) in properties)
        {
            writer.WritePropertyName(name);
            if (value != null)
            {
                // Values are serialized by their runtime type rather than as object, so the
                // converter selected is the one for the concrete type.
                JsonSerializer.Serialize(writer, value, value.GetType(), options);
            }
            else
            {
                // Null entries are written as JSON null instead of being left out, so every key in
                // the dictionary appears in the output.
                writer.WriteNullValue();
            }
        }

        writer.WriteEndObject();
    }
}
