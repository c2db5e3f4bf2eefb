using System;
using System.Linq;
using System.Collections;
using System.Text.Json.Serialization;
using System.Collections.Generic;
using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models;

/// <summary>
/// Read-only side of the permission map; serialization uses its own converter, separate from the
/// writable collection's.
/// </summary>
[JsonConverter(typeof(ReadOnlyPermissionCollectionConverter))]
public interface IPermissionCollection : IReadOnlyDictionary<PermissionIdentity, IEnumerable<ResourcePermission>>
{
    /// <summary>
    /// Gets a value indicating whether the item is inherited from another source.
    /// </summary>
    /// <value>
    /// <c>true</c> if the item is inherited from another source; otherwise, <c>false</c>.
    /// </value>
    bool Inherited { get; }

    /// <summary>
    /// Gets the source from which the item is inherited.
    /// </summary>
    /// <value>The source from which the item is inherited.</value>
    string? InheritedFrom { get; }

    /// <summary>
    /// Determines if a specific identity has specific resource permissions.
    /// </summary>
    /// <param name="identity">The permission identity.</param>
    /// <param name="permissions">The resource permissions to check.</param>
    /// <returns>True if the identity has all of the specified resource permissions, false otherwise.</returns>
    public bool HasPermission(PermissionIdentity identity, params ResourcePermission[] permissions)
    {
        // An identity that has no entry has no permissions, so both checks return false for it.
        if (TryGetValue(identity, out var existing))
        {
            // The single-permission case skips building an Intersect set.
            if (permissions.Length == 1)
                return existing.Contains(permissions[0]);

            // Intersect removes duplicates, so it is compared with the distinct requested
            // permissions. An empty array returns true when the identity exists.
            return existing.Intersect(permissions).Count() == permissions.Distinct().Count();
        }

        return false;
    }

    /// <summary>
    /// Checks if the specified <paramref name="identity"/> has any of the given <paramref name="permissions"/>.
    /// </summary>
    /// <param name="identity">The identity to check permissions for.</param>
    /// <param name="permissions">The permissions to check against.</param>
    /// <returns>True if the identity has any of the specified permissions; otherwise, false.</returns>
    public bool HasAnyPermission(PermissionIdentity identity, params ResourcePermission[] permissions)
    {
        if (TryGetValue(identity, out var existing))
        {
            if (permissions.Length == 1)
                return existing.Contains(permissions[0]);

            // Any: an empty permissions array always gives false here.
            return existing.Intersect(permissions).Any();
        }

        return false;
    }

    /// <summary>
    /// Returns a new mutable copy that keeps the Inherited flag and InheritedFrom source.
    /// </summary>
    public PermissionCollection AsWritable() => new(this);
}
