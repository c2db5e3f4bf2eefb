/*
 * Provides four ready-made equality comparers for ContentReference that differ only in whether the
 * locale and the version take part; the key always does. Keys and locales compare ordinally
 * ignoring case, while versions must match exactly.
 */
using System.Diagnostics.CodeAnalysis;

namespace Dalnonix.Cms.Preview1.Content.Models;

public static class ContentReferenceComparer
{
    private class Comparer : IEqualityComparer<ContentReference>
    {
        private readonly bool _ignoreVersion;
        private readonly bool _ignoreLocale;

        public Comparer(bool ignoreVersion, bool ignoreLocale)
        {
            _ignoreVersion = ignoreVersion;
            _ignoreLocale = ignoreLocale;
        }

        /// <summary>
        /// The same instance or two nulls are equal; exactly one null is unequal.
        /// </summary>
        public bool Equals(ContentReference? x, ContentReference? y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }

            if (x is null || y is null)
            {
                return false;
            }

            return StringComparer.OrdinalIgnoreCase.Equals(x.Key, y.Key)
                   && (_ignoreLocale || StringComparer.OrdinalIgnoreCase.Equals(x.Locale, y.Locale))
                   && (_ignoreVersion || x.Version == y.Version);
        }

        /// <summary>
        /// Hashes only the parts that Equals compares, so references a comparer treats as equal
        /// land in the same bucket. Hashing the version ignoring case stays consistent with its
        /// exact comparison.
        /// </summary>
        public int GetHashCode([DisallowNull] ContentReference obj)
        {
            HashCode hashCode = default;
            hashCode.Add(obj.Key, StringComparer.OrdinalIgnoreCase);
            if (!_ignoreLocale)
            {
                hashCode.Add(obj.Locale, StringComparer.OrdinalIgnoreCase);
            }

            if (!_ignoreVersion)
            {
                hashCode.Add(obj.Version, StringComparer.OrdinalIgnoreCase);
            }

            return hashCode.ToHashCode();
        }
    }

    /// <summary>
    /// KeyOnly ignores both locale and version; Default compares all three parts.
    /// </summary>
    public static readonly IEqualityComparer<ContentReference> KeyOnly = new Comparer(ignoreVersion: true, ignoreLocale: true);
    public static readonly IEqualityComparer<ContentReference> IgnoreLocale = new Comparer(ignoreVersion: false, ignoreLocale: true);
    public static readonly IEqualityComparer<ContentReference> IgnoreVersion = new Comparer(ignoreVersion: true, ignoreLocale: false);
    public static readonly IEqualityComparer<ContentReference> Default = new Comparer(ignoreVersion: false, ignoreLocale: false);
}
