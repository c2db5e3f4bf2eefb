/*
 * Maps a content type property definition to the CLR type that holds its value, choosing interface
 * types for read-only definitions and writable classes otherwise.
 */
using System;
using System.Collections.Generic;
using Dalnonix.Cms.Preview1.Content.Models;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Content.Models;

internal static class ModelTypeResolver
{
    public static Type Resolve(IContentTypeProperty contentTypeProperty)
    {
        // Any implementation other than ContentTypeProperty or a subclass of it counts as
        // read-only.
        var isReadOnly = contentTypeProperty is not ContentTypeProperty;

        if (contentTypeProperty is IListProperty listProperty)
        {
            // Lists resolve their item type the same way and wrap it. For example, a writable list
            // of Integer becomes IList<int> and a read-only one becomes IReadOnlyList<int>.
            var itemType = Resolve(listProperty.Items.Type, isReadOnly);
            return isReadOnly
                ? typeof(IReadOnlyList<>).MakeGenericType(itemType)
                : typeof(IList<>).MakeGenericType(itemType);
        }

        return Resolve(contentTypeProperty.Type, isReadOnly);
    }

    public static Type Resolve(PropertyDataType type, bool isReadOnly)
    {
        if (type == PropertyDataType.Boolean)
            return typeof(bool);
        if (type == PropertyDataType.Binary)
            return typeof(Uri);
        if (type == PropertyDataType.String)
            return typeof(string);
        if (type == PropertyDataType.ContentReference)
            return typeof(ContentReference);
        if (type == PropertyDataType.DateTime)
            return typeof(DateTimeOffset);
        if (type == PropertyDataType.Float)
            return typeof(double);
        if (type == PropertyDataType.Integer)
            return typeof(int);
        if (type == PropertyDataType.Url)
            return typeof(Uri);
        if (type == PropertyDataType.Content)
            return isReadOnly ? typeof(IContentComponent) : typeof(ContentComponent);
        if (type == PropertyDataType.Component)
            return isReadOnly ? typeof(IContentData) : typeof(ContentData);

        // Unknown data types fall back to object instead of throwing.
        return typeof(object);
    }
}
