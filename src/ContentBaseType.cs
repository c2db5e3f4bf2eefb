using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models;

/// <summary>
/// Represents the base type of a content item.
/// </summary>
[StringEnum]
[DebuggerDisplay("{" + nameof(_value) + ",nq}")]
[JsonConverter(typeof(ContentBaseTypeJsonConverter))]
[TypeConverter(typeof(ContentBaseTypeTypeConverter))]
public readonly struct ContentBaseType : IEquatable<ContentBaseType>
{
    /// <summary>
    /// Pages are publishable content containing properties and often routable.
    /// </summary>
    public static ContentBaseType Page { get; } = new("page");
    /// <summary>
    /// Components are content parts that can be included into other content in <see cref="ContentTypeUsage.Property"/>
    /// or shared via <see cref="ContentTypeUsage.Component"/>.
    /// </summary>
    public static ContentBaseType Component { get; } = new("component");
    /// <summary>
    /// Media is any content containing binaries like images or videos.
    /// </summary>
    public static ContentBaseType Media { get; } = new("media");
    /// <summary>
    /// Image is Media with <c>image/*</c> binaries.
    /// </summary>
    public static ContentBaseType Image { get; } = new("image");
    /// <summary>
    /// Video is Media with <c>video/*</c> binaries.
    /// </summary>
    public static ContentBaseType Video { get; } = new("video");
    /// <summary>
    /// Folder are containers for content.
    /// </summary>
    public static ContentBaseType Folder { get; } = new("folder");
    
    /// <summary>
    /// This order is the order GetValues returns.
    /// </summary>
    private static readonly ContentBaseType[] Values = [
        Page,
        Component,
        Media,
        Image,
        Video,
        Folder];

    private static readonly HashSet<ContentBaseType> ValueSet = new(Values);
    
    private readonly string? _value;

    private ContentBaseType(string value)
    {
        _value = value;
    }

    /// <summary>
    /// Length is 0 for the default struct, whose value is null.
    /// </summary>
    [JsonIgnore]
    public int Length => _value?.Length ?? 0;

    /// <inheritdoc />
    public override string ToString() => _value ?? string.Empty;

    /// <inheritdoc />
    public bool Equals(ContentBaseType other)
        => string.Equals(_value, other._value, StringComparison.OrdinalIgnoreCase) || string.IsNullOrEmpty(_value) && string.IsNullOrEmpty(other._value);

    /// <inheritdoc />
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override bool Equals(object? obj) => obj is ContentBaseType value && Equals(value);

    /// <inheritdoc />
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override int GetHashCode() => !string.IsNullOrEmpty(_value) ? _value.GetHashCode(StringComparison.OrdinalIgnoreCase) : 0;

    /// <summary>
    /// Known names, in any casing, return the predefined instance with its canonical casing. Any
    /// other non-null string is kept as given.
    /// </summary>
    public static explicit operator ContentBaseType(string value)
    {
        ArgumentNullException.ThrowIfNull(value);
        
        var enumValue = new ContentBaseType(value);
        return ValueSet.TryGetValue(enumValue, out var defined) ? defined : enumValue;
    }

    public static bool operator ==(ContentBaseType left, ContentBaseType right) => left.Equals(right);

    public static bool operator !=(ContentBaseType left, ContentBaseType right) => !left.Equals(right);

    public static IEnumerable<ContentBaseType> GetValues() => Values;
    
    /// <summary>
    /// Uses the case-insensitive equality, so "PAGE" counts as defined.
    /// </summary>
    public static bool IsDefined(ContentBaseType value) => ValueSet.Contains(value);
}
