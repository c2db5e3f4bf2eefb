using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models;

/// <summary>Features supported by a <see cref="ContentType"/>.</summary>
[Dalnonix.Cms.StringEnum]
[TypeConverter(typeof(ContentTypeFeatureTypeConverter))]
[JsonConverter(typeof(ContentTypeFeatureJsonConverter))]
[DebuggerDisplay("{_value,nq}")]
public readonly struct ContentTypeFeature : IEquatable<ContentTypeFeature>
{
    /// <summary>
    /// Null only for default(ContentTypeFeature); members below treat it like an empty string.
    /// </summary>
    private readonly string _value;

    private ContentTypeFeature(string value)
        => _value = value;

    /// <summary>Gets the length of the value.</summary>
    [JsonIgnore]
    public int Length => _value?.Length ?? 0;

    /// <summary>
    /// Supports language variants.
    /// </summary>
    public static ContentTypeFeature Localization { get; } = new ContentTypeFeature("localization");

    /// <summary>
    /// Supports versioning.
    /// </summary>
    public static ContentTypeFeature Versioning { get; } = new ContentTypeFeature("versioning");

    /// <summary>
    /// Supports scheduled publishing.
    /// </summary>
    public static ContentTypeFeature PublishPeriod { get; } = new ContentTypeFeature("publishPeriod");

    /// <summary>
    /// Supports routing.
    /// </summary>
    public static ContentTypeFeature Routing { get; } = new ContentTypeFeature("routing");

    /// <summary>
    /// Supports binary data.
    /// </summary>
    public static ContentTypeFeature Binary { get; } = new ContentTypeFeature("binary");

    /// <summary>
    /// Values must be declared after the static properties it lists, since static fields initialize
    /// in text order and earlier placement would capture default values.
    /// </summary>
    private static readonly ContentTypeFeature[] Values = new[]
    {
        Localization,
        Versioning,
        PublishPeriod,
        Routing,
        Binary
    };
    private static readonly HashSet<ContentTypeFeature> ValueSet = new HashSet<ContentTypeFeature>(Values);

    /// <inheritdoc />
    public override string ToString() => _value ?? string.Empty;

    /// <inheritdoc />
    public bool Equals(ContentTypeFeature other)
    {
        // Case-insensitive comparison; null and empty count as equal, so default equals a value
        // made from "".
        return
            string.Equals(_value, other._value, StringComparison.OrdinalIgnoreCase)
            || (string.IsNullOrEmpty(_value) && string.IsNullOrEmpty(other._value));
    }

    /// <inheritdoc />
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override bool Equals(object? obj)
    {
        return obj is ContentTypeFeature value && Equals(value);
    }

    /// <inheritdoc />
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override int GetHashCode()
    {
        // Null and empty share hash 0 to agree with Equals, which treats them as equal.
        if (string.IsNullOrEmpty(_value))
        {
            return 0;
        }

        return _value.GetHashCode(StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Converts the specified <see cref="string"/> to a <see cref="ContentTypeFeature"/>.
    /// </summary>
    /// <param name="value">A string containing a value.</param>
    /// <returns>The type instance that corresponds to the specified value.</returns>
    /// <exception cref="ArgumentNullException"><paramref name="value"/> is null.</exception>
    public static explicit operator ContentTypeFeature(string value)
    {
        ArgumentNullException.ThrowIfNull(value, nameof(value));

        var enumValue = new ContentTypeFeature(value);
        // A known value maps to its canonical instance, so "VERSIONING" returns Versioning with
        // its lowercase spelling; unknown strings are kept as given rather than rejected.
        return ValueSet.TryGetValue(enumValue, out var knownInstance)
            ? knownInstance : enumValue;
    }

    /// <summary>
    /// Returns a value indicating whether the values of a specified <see cref="ContentTypeFeature"/> and the values
    /// of a second <see cref="ContentTypeFeature"/> are equal.
    /// </summary>
    /// <param name="left">The first value.</param>
    /// <param name="right">The second value.</param>
    /// <returns>
    ///   <c>true</c> if the <paramref name="left"/> and <paramref name="right"/> parameters have the same value;
    /// otherwise, <c>false</c>.
    /// </returns>
    public static bool operator ==(ContentTypeFeature left, ContentTypeFeature right) => left.Equals(right);

    /// <summary>
    /// Returns a value indicating whether two objects of a specified read-only type to not have the same value.
    /// </summary>
    /// <param name="left">The first value.</param>
    /// <param name="right">The second value.</param>
    /// <returns>
    ///   <c>true</c> if the <paramref name="left"/> and <paramref name="right"/> parameters do not the same
    /// value; otherwise, <c>false</c>.
    /// </returns>
    public static bool operator !=(ContentTypeFeature left, ContentTypeFeature right) => !left.Equals(right);

    /// <summary>Gets all defined values.</summary>
    /// <returns>A collection of defined values.</returns>
    public static IEnumerable<ContentTypeFeature> GetValues() => Values;

    /// <summary>
    /// Determines whether a specified value is defined.
    /// </summary>
    /// <param name="value">A type.</param>
    /// <returns><c>true</c> if the specified value is defined; otherwise, <c>false</c>.</returns>
    public static bool IsDefined(ContentTypeFeature value) => ValueSet.Contains(value);
}
