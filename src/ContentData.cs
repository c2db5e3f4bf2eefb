/*
 * Wraps a property dictionary for a content item and, when built from a content type, remembers
 * that type's key. The read-only view takes the dictionary's read-only form when it is created.
 */
using System;

namespace Dalnonix.Cms.Preview1.Content.Models;

/// <summary>
/// General container for content. Contains a dictionary of properties based on the models defined content type.
/// </summary>
[GenerateReadOnly(SuppressCopyConstructor = true)]
public class ContentData : IContentData, IWritable
{
    private ContentPropertyDictionary _properties;

    public ContentData()
    {
        _properties = new ContentPropertyDictionary();
    }

    public ContentData(IContentType schema)
    {
        _properties = new ContentPropertyDictionary(schema.Properties);
        ContentTypeKey = schema.Key;
    }

    /// <summary>
    /// ContentTypeKey is not set here, so it stays null after copying.
    /// </summary>
    public ContentData(IContentData contentData)
    {
        ArgumentNullException.ThrowIfNull(contentData);
        _properties = new ContentPropertyDictionary(contentData.Properties);
    }

    public ContentPropertyDictionary Properties
    {
        get => _properties;
        // Passes along the Schema of the dictionary the constructor built, so an initializer used
        // after the schema constructor keeps that schema.
        init => _properties = new ContentPropertyDictionary(value, _properties.Schema);
    }

    internal string? ContentTypeKey { get; }

    IContentPropertyDictionary IContentData.Properties => _properties.AsReadOnly();

    public IContentData AsReadOnly() => new ReadOnlyContentData(this);

    object IWritable.AsReadOnly() => AsReadOnly();

    private sealed class ReadOnlyContentData : IContentData, IReadOnly
    {
        public ReadOnlyContentData(IContentData source)
        {
            Properties = source.Properties;
        }

        public IContentPropertyDictionary Properties { get; }

        object IReadOnly.AsWritable() => ContentDataExtensions.AsWritable(this);
    }
}
