/*
 * Pairs a name with a type and supplies the comparer that PermissionCollection uses for its keys,
 * which matches names ignoring case but requires an equal Type.
 */
using System;
using System.Collections.Generic;

namespace Dalnonix.Cms.Preview1.Content.Models;

public readonly record struct PermissionIdentity(string Name, PermissionIdentityType Type);

internal static class PermissionIdentityComparer
{
    internal static readonly IEqualityComparer<PermissionIdentity> CaseInsensitive = new Comparer();

    private class Comparer : IEqualityComparer<PermissionIdentity>
    {
        public bool Equals(PermissionIdentity x, PermissionIdentity y)
        {
            return StringComparer.OrdinalIgnoreCase.Equals(x.Name, y.Name)
                && x.Type.Equals(y.Type);
        }

        /// <summary>
        /// Hashes the name ignoring case, so "Admin" and "admin" of the same Type land in the same
        /// bucket, as Equals requires.
        /// </summary>
        public int GetHashCode(PermissionIdentity obj) => HashCode.Combine(obj.Name.GetHashCode(StringComparison.OrdinalIgnoreCase), obj.Type);
    }
}
