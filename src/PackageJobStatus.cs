using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using System.ComponentModel;
using Dalnonix.Cms;

namespace Dalnonix.Cms.Preview1.Content.Models
{
    /// <summary>
    /// String-backed value type used like an enum; unknown strings are kept rather than rejected,
    /// so IsDefined is the way to tell a known status.
    /// </summary>
    [DebuggerDisplay("{_value,nq}")]
    [StringEnum]
    [TypeConverter(typeof(PackageJobStatusTypeConverter))]
    [JsonConverter(typeof(PackageJobStatusJsonConverter))]
    public readonly struct PackageJobStatus : IEquatable<PackageJobStatus>
    {
        public static PackageJobStatus Running { get; } = new PackageJobStatus("running");

        public static PackageJobStatus Faulted { get; } = new PackageJobStatus("faulted");

        public static PackageJobStatus Canceled { get; } = new PackageJobStatus("canceled");

        public static PackageJobStatus Completed { get; } = new PackageJobStatus("completed");

        /// <summary>
        /// Values has to be declared after the four static properties, because static initializers
        /// run in textual order and earlier placement would capture default structs.
        /// </summary>
        private static readonly PackageJobStatus[] Values = { Running, Faulted, Canceled, Completed };
        private static readonly HashSet<PackageJobStatus> ValueSet = new HashSet<PackageJobStatus>(Values);

        /// <summary>
        /// Represents the value of a package job status.
        /// </summary>
        /// <remarks>
        /// Use this struct to define the status of a package job.
        /// Possible values include "running", "faulted", "canceled", and "completed".
        /// You can explicitly convert a string value to a PackageJobStatus instance using the provided explicit cast operator.
        /// </remarks>
        private readonly string _value;

        /// <summary>
        /// Private, so outside code gets instances only through the named statics or the explicit
        /// string cast.
        /// </summary>
        private PackageJobStatus(string value)
        {
            _value = value;
        }

        /// <summary>
        /// Gets the length of the package job status.
        /// </summary>
        /// <value>
        /// The length of the package job status. Returns 0 if the value is null.
        /// </value>
        [JsonIgnore]
        public int Length => _value?.Length ?? 0;

        /// <summary>
        /// Returns the string value of the package job status.
        /// </summary>
        /// <returns>
        /// The string value of the package job status, or an empty string if it is not set.
        /// </returns>
        public override string ToString() => _value ?? string.Empty;

        /// <summary>
        /// Comparison ignores case, so "Running" equals Running; a default struct with a null value
        /// also equals one holding an empty string.
        /// </summary>
        public bool Equals(PackageJobStatus other) => string.Equals(_value, other._value, StringComparison.OrdinalIgnoreCase) || (string.IsNullOrEmpty(_value) && string.IsNullOrEmpty(other._value));

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object? obj) => obj is PackageJobStatus other && Equals(other);

        /// <summary>
        /// Must stay consistent with Equals: case-insensitive hashing, and null and empty both hash
        /// to 0 because they compare equal.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetHashCode() => string.IsNullOrEmpty(_value) ? 0 : _value!.GetHashCode(StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Null throws, but any other string is accepted; a case-insensitive match returns the
        /// canonical instance, so (PackageJobStatus)"RUNNING" prints as "running".
        /// </summary>
        public static explicit operator PackageJobStatus(string value)
        {
            ArgumentNullException.ThrowIfNull(value);
            var enumValue = new PackageJobStatus(value);
            return ValueSet.TryGetValue(enumValue, out var defined) ? defined : enumValue;
        }

        public static bool operator ==(PackageJobStatus left, PackageJobStatus right) => left.Equals(right);

        public static bool operator !=(PackageJobStatus left, PackageJobStatus right) => !left.Equals(right);

        public static IEnumerable<PackageJobStatus> GetValues() => Values;

        /// <summary>
        /// False for default(PackageJobStatus) and for any string outside the four named values.
        /// </summary>
        public static bool IsDefined(PackageJobStatus value) => ValueSet.Contains(value);
    }
}
