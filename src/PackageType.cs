/*
 * Wraps a string in a value type that acts as an open enum: two predefined instances are known,
 * but any string can be cast in. Equality and hashing ignore case, so lookups in the value set
 * match regardless of casing. A default instance holds a null string, prints as empty, and equals
 * one built from an empty string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models
{
    [PackageTypeValidation]
    public readonly struct PackageType : IEquatable<PackageType>
    {
        public static PackageType EpiserverData { get; } = new PackageType("episerverdata");
        public static PackageType Manifest { get; } = new PackageType("manifest");

        /// <summary>
        /// Static initializers run in textual order, so these lines must stay below the two
        /// properties or they would capture default instances.
        /// </summary>
        private static readonly PackageType[] Values = { EpiserverData, Manifest };
        private static readonly HashSet<PackageType> ValueSet = new HashSet<PackageType>(Values);

        private readonly string _value;

        private PackageType(string value)
        {
            _value = value;
        }

        public override string ToString() => _value ?? string.Empty;

        /// <summary>
        /// For example, a value built from "Manifest" equals Manifest, and a null value equals an
        /// empty one; GetHashCode gives 0 for both, which keeps hashing consistent with this.
        /// </summary>
        public bool Equals(PackageType other) => string.Equals(_value, other._value, StringComparison.OrdinalIgnoreCase) || (string.IsNullOrEmpty(_value) && string.IsNullOrEmpty(other._value));

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object? obj) => obj is PackageType other && Equals(other);

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetHashCode() => string.IsNullOrEmpty(_value) ? 0 : _value!.GetHashCode(StringComparison.OrdinalIgnoreCase);

        public static explicit operator PackageType(string value)
        {
            ArgumentNullException.ThrowIfNull(value);
            var enumValue = new PackageType(value);
            // Casting "MANIFEST" returns the predefined Manifest, whose ToString gives "manifest";
            // an unknown string such as "zip" is kept as given, and IsDefined returns false for
            // it.
            return ValueSet.TryGetValue(enumValue, out var defined) ? defined : enumValue;
        }

        public static bool operator ==(PackageType left, PackageType right) => left.Equals(right);

        public static bool operator !=(PackageType left, PackageType right) => !left.Equals(right);

        public static IEnumerable<PackageType> GetValues() => Values;

        public static bool IsDefined(PackageType value) => ValueSet.Contains(value);
    }
}
