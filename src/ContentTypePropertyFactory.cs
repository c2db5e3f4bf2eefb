/*
 * Maps a property's declared data type to the matching ContentTypeProperty subclass, either as a
 * Type or as a new instance. Both methods switch on the lower-cased ToString of
 * PropertyTypeInfo.Type, so matching ignores case. An array type switches a second time on
 * ItemType to pick a list property. Unknown kinds fall back to GenericProperty or
 * GenericListProperty, which keep the raw data type. The two switches list the same names and must
 * be edited together, so that the reported type and the created instance agree.
 */
using System;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content.Models
{
    /// <summary>
    /// Describes one property's declared kind. ItemType and ItemContentType are read only when Type
    /// names an array. ContentType is read only for component or unrecognised types.
    /// </summary>
    record struct PropertyTypeInfo(
        PropertyDefinitions.PropertyDataType Type = default,
        string? Format = null,
        PropertyDefinitions.PropertyDataType ItemType = default,
        string? ItemFormat = null,
        string? ContentType = null,
        string? ItemContentType = null
    );

    internal static class ContentTypePropertyFactory
    {
        public static Type GetPropertyType(PropertyTypeInfo typeInfo)
        {
            // Example: Type array with ItemType integer yields IntegerListProperty. Array with an
            // unlisted item type yields GenericListProperty, not GenericProperty.
            return typeInfo.Type.ToString().ToLowerInvariant() switch
            {
                "binary" => typeof(BinaryProperty),
                "boolean" => typeof(BooleanProperty),
                "contentreference" => typeof(ContentReferenceProperty),
                "content" => typeof(ContentProperty),
                "datetime" => typeof(DateTimeProperty),
                "float" => typeof(FloatProperty),
                "integer" => typeof(IntegerProperty),
                "string" => typeof(StringProperty),
                "url" => typeof(UrlProperty),
                "component" => typeof(ComponentProperty),
                "array" => typeInfo.ItemType.ToString().ToLowerInvariant() switch
                {
                    "binary" => typeof(BinaryListProperty),
                    "boolean" => typeof(BooleanListProperty),
                    "contentreference" => typeof(ContentReferenceListProperty),
                    "content" => typeof(ContentListProperty),
                    "datetime" => typeof(DateTimeListProperty),
                    "float" => typeof(FloatListProperty),
                    "integer" => typeof(IntegerListProperty),
                    "string" => typeof(StringListProperty),
                    "url" => typeof(UrlListProperty),
                    "component" => typeof(ComponentListProperty),
                    _ => typeof(GenericListProperty)
                },
                _ => typeof(GenericProperty),
            };
        }

        /// <summary>
        /// Returns a fresh instance on each call; only the component, component-list and generic
        /// results take constructor arguments.
        /// </summary>
        public static ContentTypeProperty CreateContentTypeProperty(PropertyTypeInfo typeInfo)
        {
            return typeInfo.Type.ToString().ToLowerInvariant() switch
            {
                "string" => new StringProperty(),
                "boolean" => new BooleanProperty(),
                "integer" => new IntegerProperty(),
                "datetime" => new DateTimeProperty(),
                "float" => new FloatProperty(),
                "binary" => new BinaryProperty(),
                "contentreference" => new ContentReferenceProperty(),
                "content" => new ContentProperty(),
                "url" => new UrlProperty(),
                "component" => new ComponentProperty(typeInfo.ContentType ?? ""),
                "array" => typeInfo.ItemType.ToString().ToLowerInvariant() switch
                {
                    "binary" => new BinaryListProperty(),
                    "boolean" => new BooleanListProperty(),
                    "string" => new StringListProperty(),
                    "integer" => new IntegerListProperty(),
                    "datetime" => new DateTimeListProperty(),
                    "float" => new FloatListProperty(),
                    "contentreference" => new ContentReferenceListProperty(),
                    "content" => new ContentListProperty(),
                    "url" => new UrlListProperty(),
                    "component" => new ComponentListProperty(typeInfo.ItemContentType ?? ""),
                    _ => new GenericListProperty(typeInfo.ItemType, typeInfo.ItemContentType)
                },
                _ => new GenericProperty(typeInfo.Type, typeInfo.ContentType)
            };
        }
    }
}
