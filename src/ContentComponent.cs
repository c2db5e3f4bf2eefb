/*
 * Holds one component slot that either points at shared content through a reference or carries
 * inline content with its content type, plus display, name and segmentation settings. The
 * Reference, ContentType and Content setters each clear the other side under the conditions noted
 * on them. The constructors write the fields directly and skip that rule. AsReadOnly snapshots the
 * values into a private immutable view, which turns back into a writable one through
 * ContentComponentExtensions.AsWritable.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models;

/// <summary>
/// Representation of content components with either a reference or inline content.
/// </summary>
[GenerateReadOnly(SuppressCopyConstructor = true)]
public class ContentComponent : IContentComponent, IWritable
{
    private readonly List<string> _segments;
    private ContentReference _reference;
    private string? _contentType;
    private ContentData? _content;

    public ContentComponent()
    {
        DisplayOption = string.Empty;
        SegmentationGroup = string.Empty;
        Name = string.Empty;
        _contentType = string.Empty;
        _reference = ContentReference.Empty;
        _segments = new List<string>();
    }

    /// <summary>
    /// Fields are assigned directly instead of through the setters, so a source holding both a
    /// reference and a content type keeps both; Segments is copied into a new list.
    /// </summary>
    public ContentComponent(IContentComponent source)
    {
        ArgumentNullException.ThrowIfNull(source);
        
        DisplayOption = source.DisplayOption;
        SegmentationGroup = source.SegmentationGroup;
        Name = source.Name;
        _segments = new List<string>(source.Segments);
        
        _reference = source.Reference;
        _contentType = source.ContentType;
        _content = source.Content?.AsWritable();
    }

    public string Name { get; set; }

    public string DisplayOption { get; set; }

    public string? SegmentationGroup { get; set; }

    public IList<string> Segments
    {
        get => _segments;
        init => _segments = new List<string>(value ?? throw new ArgumentNullException(nameof(value)));
    }

    public ContentReference Reference
    {
        get => _reference;
        set
        {
            _reference = value;
            // Only a non-empty reference clears the inline side; assigning ContentReference.Empty
            // leaves content type, content and Name as they are.
            if (_reference != ContentReference.Empty)
            {
                _contentType = string.Empty;
                _content = null;
                Name = string.Empty;
            }
        }
    }

    public string? ContentType
    {
        get => _contentType;
        set
        {
            _contentType = value;
            // Any non-null value, even an empty string, clears the reference, so an object
            // initializer that sets Reference and then ContentType ends with Reference empty.
            if (_contentType is not null)
            {
                _reference = ContentReference.Empty;
            }
        }
    }

    [JsonIgnore(Condition = JsonIgnoreCondition.Never)]
    public ContentData? Content
    {
        get => _content;
        set
        {
            _content = value;
            // Clearing content resets the content type through the field and returns early, so the
            // reference stays; content without a ContentTypeKey keeps the previous content type.
            if (_content is null)
            {
                _contentType = string.Empty;
                return;
            }
            else if (_content.ContentTypeKey is { } key)
            {
                _contentType = key;
            }

            _reference = ContentReference.Empty;
        }
    }

    IContentData? IContentComponent.Content => Content?.AsReadOnly();

    /// <summary>
    /// The wrapper reads through to the same list, so later Add or Remove calls on the writable
    /// Segments show up in it.
    /// </summary>
    IReadOnlyList<string> IContentComponent.Segments => new ReadOnlyCollection<string>(Segments);

    public IContentComponent AsReadOnly() => new ReadOnlyContentComponent(this);

    object IWritable.AsReadOnly() => AsReadOnly();

    private sealed class ReadOnlyContentComponent : IContentComponent, IReadOnly
    {
        public ReadOnlyContentComponent(IContentComponent source)
        {
            DisplayOption = source.DisplayOption;
            Segments = source.Segments;
            SegmentationGroup = source.SegmentationGroup;
            Reference = source.Reference;
            Name = source.Name;
            ContentType = source.ContentType;
            Content = source.Content;
        }

        public string DisplayOption { get; }

        public IReadOnlyList<string> Segments { get; }

        public string? SegmentationGroup { get; }

        public ContentReference Reference { get; }

        public string Name { get; }

        public string? ContentType { get; }

        [JsonIgnore(Condition = JsonIgnoreCondition.Never)]
        public IContentData? Content { get; }

        object IReadOnly.AsWritable() => ContentComponentExtensions.AsWritable(this);
    }
}
