using System.ComponentModel;
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Represents a type of a <see cref="IContentProperty"/>.
/// </summary>
[TypeConverter(typeof(PropertyDataTypeTypeConverter)), StringEnum]
[JsonConverter(typeof(PropertyDataTypeJsonConverter))]
[DebuggerDisplay("{" + nameof(_value) + ",nq}")]
public readonly struct PropertyDataType : IEquatable<PropertyDataType>
{
    /// <summary>
    /// This is null for default(PropertyDataType); ToString, Length and Equals all treat null as
    /// empty.
    /// </summary>
    private readonly string? _value;

    /// <summary>
    /// The constructor is private: values come only from the static members or the explicit string
    /// conversion.
    /// </summary>
    private PropertyDataType(string? value)
    {
        // The text is kept as given, so a value not in the known set keeps the caller's spelling.
        _value = value;
    }

    /// <summary>
    /// Gets the number of characters in the conventional string representation of type.
    /// </summary>
    /// <value>The length.</value>
    [JsonIgnore]
    public int Length => _value?.Length ?? 0;

    /// <summary>
    /// Returns the conventional string representation of the type.
    /// </summary>
    /// <returns>The string representation, or an empty string when not set.</returns>
    public override string ToString() => _value ?? string.Empty;

    /// <summary>
    /// Determines whether the specified <see cref="object" />, is equal to this instance.
    /// </summary>
    /// <param name="other">The <see cref="PropertyDataType" /> to compare with this instance.</param>
    /// <returns><c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.</returns>
    public bool Equals(PropertyDataType other) => _value != null && _value.Equals(other._value, StringComparison.OrdinalIgnoreCase) ||
                                                  string.IsNullOrEmpty(_value) && string.IsNullOrEmpty(other._value);

    /// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
    /// <param name="obj">An object to compare with this object.</param>
    /// <returns><see langword="true"/> if the current object is equal to the <paramref name="obj"/> parameter; otherwise, <see langword="false"/>.</returns>
    /// <remarks>Implemented to be compatible with OBJECTS AND COLLECTIONS.</remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override bool Equals(object? obj) => obj is PropertyDataType type && Equals(type);

    /// <summary>Returns the hash code for this instance.</summary>
    /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override int GetHashCode() => string.IsNullOrEmpty(_value) ? 0 : _value.GetHashCode(StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Performs an explicit conversion from <see cref="System.String" /> to <see cref="PropertyDataType" />.
    /// </summary>
    /// <param name="value">The conventional string representation of the property type.</param>
    /// <returns>An instance of the <see cref="PropertyDataType" /> type for the <paramref name="value" />.</returns>
    /// <exception cref="System.ArgumentNullException"><paramref name="value" /> is <c>null</c>.</exception>
    public static explicit operator PropertyDataType(string value)
    {
        // The check runs before the lookup, so null is rejected instead of becoming the empty
        // type.
        ArgumentNullException.ThrowIfNull(value, nameof(value));

        // Comparison ignores case, so "INTEGER" matches Integer and the stored "integer" instance
        // is returned. Unknown text such as "foo" is returned as is, and IsDefined reports it
        // false.
        PropertyDataType candidate = new(value);

        return ValueSet.TryGetValue(candidate, out PropertyDataType type) ? type : candidate;
    }

    /// <summary>
    /// Indicates whether objects are the same.
    /// </summary>
    /// <param name="left">The first instance to compare.</param>
    /// <param name="right">The second instance to compare.</param>
    /// <returns><c>true</c>, when the instances represent the same type; <c>false</c> otherwise.</returns>
    public static bool operator ==(PropertyDataType left, PropertyDataType right) => left.Equals(right);

    /// <summary>
    /// Indicates whether objects are not the same.
    /// </summary>
    /// <param name="left">The first instance to compare.</param>
    /// <param name="right">The second instance to compare.</param>
    /// <returns><c>true</c>, when the instances represent different types; <c>false</c> otherwise.</returns>
    public static bool operator !=(PropertyDataType left, PropertyDataType right) => !left.Equals(right);

    /// <summary>
    /// Provides a list of all the property data types supported by <see cref="PropertyDataType" />.
    /// </summary>
    /// <returns>An instance of a type implementing <see cref="IEnumerable{T}" /> of all the property data types.</returns>
    public static IEnumerable<PropertyDataType> GetValues() => Values;

    /// <summary>
    /// Evaluates whether a specific instance represents a known content type.
    /// </summary>
    /// <param name="value">The type to evaluate.</param>
    /// <returns>
    ///   <c>true</c> if the type is known; <c>false</c> otherwise.
    /// </returns>
    public static bool IsDefined(PropertyDataType value) => ValueSet.Contains(value);

    /// <summary>
    /// Gets the string constant, <c>"string"</c>, representing the content property type specific to
    /// character strings.
    /// </summary>
    public static PropertyDataType String { get; } = new("string");

    /// <summary>
    /// Gets the string constant, <c>"url"</c>, representing the content property type specific to a uniform
    /// resource locator.
    /// </summary>
    public static PropertyDataType Url { get; } = new("url");

    /// <summary>
    /// Gets the string constant, <c>"boolean"</c>, representing the content property type specific to
    /// Boolean values.
    /// </summary>
    public static PropertyDataType Boolean { get; } = new("boolean");

    /// <summary>
    /// Gets the string constant, <c>"integer"</c>, representing the content property type specific to
    /// integer values.
    /// </summary>
    public static PropertyDataType Integer { get; } = new("integer");

    /// <summary>
    /// Gets the string constant, <c>"float"</c>, representing the content property type specific to
    /// floating point numbers.
    /// </summary>
    public static PropertyDataType Float { get; } = new("float");

    /// <summary>
    /// Gets the string constant, <c>"dateTime"</c>, representing the content property type specific to an
    /// instant in time somewhere in the Gregorian calendar.
    /// </summary>
    public static PropertyDataType DateTime { get; } = new("dateTime");

    /// <summary>
    /// Gets the string constant, <c>"contentReference"</c>, representing the content property type specific to
    /// a reference to another <see cref="IContent"/>.
    /// </summary>
    public static PropertyDataType ContentReference { get; } = new("contentReference");

    /// <summary>
    /// Gets the string constant, <c>"content"</c>, representing the content property type specific to
    /// a denormalized replica of another <see cref="IContent"/>.
    /// </summary>
    public static PropertyDataType Content { get; } = new("content");

    /// <summary>
    /// Gets the string constant, <c>"binary"</c>, representing the content property type specific to a binary
    /// file.
    /// </summary>
    public static PropertyDataType Binary { get; } = new("binary");

    /// <summary>
    /// Gets the string constant, <c>"array"</c>, representing the content property type specific to a
    /// collection of a specific type.
    /// </summary>
    public static PropertyDataType Array { get; } = new("array");

    /// <summary>
    /// Gets the string constant, <c>"component"</c>, representing the content property type specific to another
    /// <see cref="IContent"/> linked by ID.
    /// </summary>
    public static PropertyDataType Component { get; } = new("component");

    /// <summary>
    /// This must stay after the static properties above. Static fields initialize in textual order,
    /// so moving it up would fill the array with default values.
    /// </summary>
    private static readonly PropertyDataType[] Values =
    {
        String,
        Url,
        Boolean,
        Integer,
        Float,
        DateTime,
        ContentReference,
        Content,
        Binary,
        Array,
        Component
    };

    /// <summary>
    /// The set uses the case-insensitive Equals and GetHashCode above, so a lookup finds known
    /// types whatever their casing.
    /// </summary>
    private static readonly HashSet<PropertyDataType> ValueSet = new(Values);
}
