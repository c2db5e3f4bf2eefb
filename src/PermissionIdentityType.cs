/*
 * Defines three string-backed enumeration structs that share one pattern: PermissionIdentityType,
 * ResourcePermission and VersionStatus. Each wraps a string, compares it case-insensitively, and
 * keeps its known values in an array and a hash set. The explicit string conversion returns the
 * known instance when the text matches one; otherwise it keeps the text as given, so values
 * outside the known list survive a round trip. Attributes bind each struct to a TypeConverter and
 * a JSON converter. The default struct holds null and behaves like an empty string.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Dalnonix.Cms.Preview1.Content.Models;

// This file was auto-generated.
#nullable enable
#pragma warning disable CA1008

namespace Dalnonix.Cms.Preview1.Content.Models
{
    [Dalnonix.Cms.StringEnum]
    [System.ComponentModel.TypeConverter(typeof(PermissionIdentityTypeTypeConverter))]
    [System.Text.Json.Serialization.JsonConverter(typeof(PermissionIdentityTypeJsonConverter))]
    [System.Diagnostics.DebuggerDisplay("{_value,nq}")]
    public readonly struct PermissionIdentityType : System.IEquatable<PermissionIdentityType>
    {
        /// <summary>
        /// Each named value is created once, and its lower-case text is the canonical spelling that
        /// the conversion returns.
        /// </summary>
        public static PermissionIdentityType User { get; } = new PermissionIdentityType("user");

        public static PermissionIdentityType Role { get; } = new PermissionIdentityType("role");

        public static PermissionIdentityType Application { get; } = new PermissionIdentityType("application");

        public static PermissionIdentityType Audience { get; } = new PermissionIdentityType("audience");

        /// <summary>
        /// Static initialisers run in textual order, so this array must stay below the named
        /// values. Placed above them, it would be filled with default structs.
        /// </summary>
        private static readonly PermissionIdentityType[] Values = new PermissionIdentityType[]
        {
            User, 
            Role, 
            Application, 
            Audience,
        };


        /// <summary>
        /// Uses the struct's case-insensitive Equals and GetHashCode, so lookups ignore case.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<PermissionIdentityType> ValueSet = new(Values);

        /// <summary>
        /// Null only in the default struct; the private constructor receives non-null text from the
        /// named values and from the conversion.
        /// </summary>
        private readonly string? _value;

        private PermissionIdentityType(string value) => _value = value;

        [System.Text.Json.Serialization.JsonIgnore]
        public int Length => _value?.Length ?? 0;

        public override string ToString() => _value ?? string.Empty;

        /// <summary>
        /// Ordinal and case-insensitive. The second clause makes null and empty equal, so default
        /// equals a value converted from an empty string.
        /// </summary>
        public bool Equals(PermissionIdentityType other) => string.Equals(_value, other._value, System.StringComparison.OrdinalIgnoreCase) || (string.IsNullOrEmpty(_value) && string.IsNullOrEmpty(other._value));

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object? obj)
        {
            return obj is PermissionIdentityType other && Equals(other);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetHashCode()
        {
            // Returns 0 for null and empty, and a case-insensitive hash otherwise. This matches
            // Equals, so hash set lookups agree with equality.
            return string.IsNullOrEmpty(_value) ? 0 : _value.GetHashCode(System.StringComparison.OrdinalIgnoreCase);
        }

        public static explicit operator PermissionIdentityType(string value)
        {
            // Null text throws ArgumentNullException; an empty string is accepted.
            System.ArgumentNullException.ThrowIfNull(value);
            var enumValue = new PermissionIdentityType(value);
            // TryGetValue hands back the stored instance. So (PermissionIdentityType)"USER"
            // returns User, whose text is "user", while an unknown "group" is returned with its
            // own spelling.
            if (ValueSet.TryGetValue(enumValue, out var result))
            {
                return result;
            }

            return enumValue;
        }

        /// <summary>
        /// Both operators delegate to Equals, so == is case-insensitive too.
        /// </summary>
        public static bool operator ==(PermissionIdentityType left, PermissionIdentityType right) => left.Equals(right);

        public static bool operator !=(PermissionIdentityType left, PermissionIdentityType right) => !left.Equals(right);

        public static IEnumerable<PermissionIdentityType> GetValues() => Values;

        public static bool IsDefined(PermissionIdentityType value)
        {
            // True only for the four named values, in any casing; default and unknown text give
            // false.
            return ValueSet.Contains(value);
        }
    }

    [Dalnonix.Cms.StringEnum]
    [System.ComponentModel.TypeConverter(typeof(ResourcePermissionTypeConverter))]
    [System.Text.Json.Serialization.JsonConverter(typeof(ResourcePermissionJsonConverter))]
    [System.Diagnostics.DebuggerDisplay("{_value,nq}")]
    public readonly struct ResourcePermission : System.IEquatable<ResourcePermission>
    {
        /// <summary>
        /// Empty, so ResourcePermission has no named values: every conversion returns the input
        /// text unchanged, GetValues yields nothing, and IsDefined is always false.
        /// </summary>
        private static readonly ResourcePermission[] Values = new ResourcePermission[]
        {
        };


        private static readonly System.Collections.Generic.HashSet<ResourcePermission> ValueSet = new(Values);

        private readonly string? _value;

        private ResourcePermission(string value) => _value = value;

        [System.Text.Json.Serialization.JsonIgnore]
        public int Length => _value?.Length ?? 0;

        public override string ToString() => _value ?? string.Empty;

        public bool Equals(ResourcePermission other) => string.Equals(_value, other._value, System.StringComparison.OrdinalIgnoreCase) || (string.IsNullOrEmpty(_value) && string.IsNullOrEmpty(other._value));

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object? obj)
        {
            return obj is ResourcePermission other && Equals(other);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetHashCode()
        {
            return string.IsNullOrEmpty(_value) ? 0 : _value.GetHashCode(System.StringComparison.OrdinalIgnoreCase);
        }

        public static explicit operator ResourcePermission(string value)
        {
            System.ArgumentNullException.ThrowIfNull(value);
            // Converted values are not checked against the known list; IsDefined does that check.
            var enumValue = new ResourcePermission(value);
            if (ValueSet.TryGetValue(enumValue, out var result))
            {
                return result;
            }

            return enumValue;
        }

        public static bool operator ==(ResourcePermission left, ResourcePermission right) => left.Equals(right);

        public static bool operator !=(ResourcePermission left, ResourcePermission right) => !left.Equals(right);

        public static IEnumerable<ResourcePermission> GetValues() => Values;

        public static bool IsDefined(ResourcePermission value)
        {
            return ValueSet.Contains(value);
        }
    }

    [Dalnonix.Cms.StringEnum]
    [System.ComponentModel.TypeConverter(typeof(VersionStatusTypeConverter))]
    [System.Text.Json.Serialization.JsonConverter(typeof(VersionStatusJsonConverter))]
    [System.Diagnostics.DebuggerDisplay("{_value,nq}")]
    public readonly struct VersionStatus : System.IEquatable<VersionStatus>
    {
        public static VersionStatus Draft { get; } = new VersionStatus("draft");

        public static VersionStatus Ready { get; } = new VersionStatus("ready");

        public static VersionStatus Published { get; } = new VersionStatus("published");

        /// <summary>
        /// The property name and its text differ; conversion and ToString use "previous".
        /// </summary>
        public static VersionStatus PreviouslyPublished { get; } = new VersionStatus("previous");

        public static VersionStatus Scheduled { get; } = new VersionStatus("scheduled");

        public static VersionStatus Rejected { get; } = new VersionStatus("rejected");

        /// <summary>
        /// Mixed-case text. Because comparison ignores case, "inreview" also converts to this
        /// instance and then prints as "inReview".
        /// </summary>
        public static VersionStatus InReview { get; } = new VersionStatus("inReview");

        /// <summary>
        /// Holds the seven named values; as in the first struct, it must follow their declarations.
        /// </summary>
        private static readonly VersionStatus[] Values = new VersionStatus[]
        {
            Draft, 
            Ready, 
            Published, 
            PreviouslyPublished, 
            Scheduled, 
            Rejected, 
            InReview,
        };


        private static readonly System.Collections.Generic.HashSet<VersionStatus> ValueSet = new(Values);

        private readonly string? _value;

        private VersionStatus(string value) => _value = value;

        [System.Text.Json.Serialization.JsonIgnore]
        public int Length => _value?.Length ?? 0;

        public override string ToString() => _value ?? string.Empty;

        public bool Equals(VersionStatus other) => string.Equals(_value, other._value, System.StringComparison.OrdinalIgnoreCase) || (string.IsNullOrEmpty(_value) && string.IsNullOrEmpty(other._value));

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object? obj)
        {
            return obj is VersionStatus other && Equals(other);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetHashCode()
        {
            return string.IsNullOrEmpty(_value) ? 0 : _value.GetHashCode(System.StringComparison.OrdinalIgnoreCase);
        }

        public static explicit operator VersionStatus(string value)
        {
            System.ArgumentNullException.ThrowIfNull(value);
            var enumValue = new VersionStatus(value);
            // Same canonicalisation as in the first struct: known text maps to the stored instance
            // with its stored spelling.
            if (ValueSet.TryGetValue(enumValue, out var result))
            {
                return result;
            }

            return enumValue;
        }

        public static bool operator ==(VersionStatus left, VersionStatus right) => left.Equals(right);

        public static bool operator !=(VersionStatus left, VersionStatus right) => !left.Equals(right);

        public static IEnumerable<VersionStatus> GetValues() => Values;

        public static bool IsDefined(VersionStatus value)
        {
            return ValueSet.Contains(value);
        }
    }
}
