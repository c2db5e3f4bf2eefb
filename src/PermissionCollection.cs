using System;
using System.Linq;
using System.Collections;
using System.Text.Json.Serialization;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;
using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models;

/// <summary>
/// Mutable map from identity to permission set; identity names match case-insensitively and Add
/// merges into an existing entry rather than throwing.
/// </summary>
[JsonConverter(typeof(PermissionCollectionConverter))]
public class PermissionCollection : IDictionary<PermissionIdentity, IEnumerable<ResourcePermission>>, IPermissionCollection
{
    /// <summary>
    /// Holds the permissions for the PermissionCollection.
    /// </summary>
    private readonly Dictionary<PermissionIdentity, IEnumerable<ResourcePermission>> _permissions;

    /// <summary>
    /// PermissionCollection represents a collection of permissions for an entity.
    /// </summary>
    public PermissionCollection(string? inheritedFrom = default)
    {
        // Identities that differ only in name casing share one entry.
        _permissions = new Dictionary<PermissionIdentity, IEnumerable<ResourcePermission>>(PermissionIdentityComparer.CaseInsensitive);
        // Inherited is derived: a collection counts as inherited exactly when a source name is
        // given.
        Inherited = inheritedFrom != null;
        InheritedFrom = inheritedFrom;
    }

    /// <summary>
    /// Initializes a new instance of the PermissionCollection class as a writable copy of an existing instance.
    /// </summary>
    /// <param name="source">The existing instance.</param>
    public PermissionCollection(IPermissionCollection source, string? inheritedFrom = default)
    {
        ArgumentNullException.ThrowIfNull(source);
        // Entries are copied into a new dictionary, but the permission sequences are shared with
        // the source until an append or remove replaces them. Duplicate keys that differ only in
        // case throw here.
        _permissions = new Dictionary<PermissionIdentity, IEnumerable<ResourcePermission>>(source, PermissionIdentityComparer.CaseInsensitive);
        // An explicit inheritedFrom overrides the source's origin; otherwise the source's flag and
        // name are kept.
        Inherited = inheritedFrom != null || source.Inherited;
        InheritedFrom = inheritedFrom ?? source.InheritedFrom;
    }

    /// <summary>
    /// Gets a value indicating whether the current instance is inherited from another instance.
    /// </summary>
    /// <value>
    /// <c>true</c> if the current instance is inherited; otherwise, <c>false</c>.
    /// </value>
    public bool Inherited { get; internal set; }

    /// <summary>
    /// Gets the source from which the item is inherited.
    /// </summary>
    /// <value>
    /// The source from which the item is inherited.
    /// </value>
    /// <remarks>
    /// The source refers to the original location or entity from which this item is derived.
    /// </remarks>
    public string? InheritedFrom { get; internal set; }

    public bool HasPermission(PermissionIdentity identity, params ResourcePermission[] permissions)
    {
        if (_permissions.TryGetValue(identity, out var existing))
        {
            if (permissions.Length == 1)
                return existing.Contains(permissions[0]);

            // Same rules as the interface version: duplicates in the request count once, and an
            // empty request gives true for a known identity.
            return existing.Intersect(permissions).Count() == permissions.Distinct().Count();
        }

        return false;
    }

    public bool HasAnyPermission(PermissionIdentity identity, params ResourcePermission[] permissions)
    {
        if (_permissions.TryGetValue(identity, out var existing))
        {
            if (permissions.Length == 1)
                return existing.Contains(permissions[0]);

            return existing.Intersect(permissions).Any();
        }

        return false;
    }

    /// <summary>
    /// Appends a ResourcePermission to the collection of permissions for a specific PermissionIdentity.
    /// </summary>
    /// <param name="identity">The PermissionIdentity to which the permission should be appended.</param>
    /// <param name="permissions">The ResourcePermission to be appended.</param>
    public void AppendPermission(PermissionIdentity identity, params ResourcePermission[] permissions)
    {
        // The stored sequence is copied into a new set instead of being changed in place, so
        // sequences shared with copies or read-only views stay untouched.
        if (_permissions.TryGetValue(identity, out var existing))
        {
            var hashSet = new HashSet<ResourcePermission>(existing);
            hashSet.UnionWith(permissions);

            _permissions[identity] = hashSet;
        }
        else
        {
            // A new identity gets a set built from the arguments, so duplicates collapse; an empty
            // array still adds the identity with no permissions.
            _permissions[identity] = new HashSet<ResourcePermission>(permissions);
        }
    }

    /// <summary>
    /// Removes the specified ResourcePermission from the collection.
    /// </summary>
    /// <param name="identity">The PermissionIdentity.</param>
    /// <param name="permissions">The ResourcePermission to be removed.</param>
    public void RemovePermission(PermissionIdentity identity, params ResourcePermission[] permissions)
    {
        // Unknown identities are ignored. Removing every permission leaves an empty entry rather
        // than deleting the key.
        if (_permissions.TryGetValue(identity, out var existing))
        {
            var hashSet = new HashSet<ResourcePermission>(existing);
            hashSet.ExceptWith(permissions);

            _permissions[identity] = hashSet;
        }
    }

    /// <summary>
    /// Converts the PermissionCollection object to a read-only collection.
    /// </summary>
    /// <returns>An IPermissionCollection object representing the PermissionCollection as read-only.</returns>
    public IPermissionCollection AsReadOnly() => new ReadOnlyPermissionCollection(this);

    public ICollection<PermissionIdentity> Keys => _permissions.Keys;

    public ICollection<IEnumerable<ResourcePermission>> Values => _permissions.Values;

    public int Count => _permissions.Count;

    /// <summary>
    /// The setter stores the sequence as given with no copy or deduplication, unlike Add and
    /// AppendPermission.
    /// </summary>
    public IEnumerable<ResourcePermission> this[PermissionIdentity key]
    {
        get => _permissions[key];
        set => _permissions[key] = value;
    }

    /// <summary>
    /// Unlike a standard dictionary, Add on an existing key merges the permissions instead of
    /// throwing.
    /// </summary>
    public void Add(PermissionIdentity key, IEnumerable<ResourcePermission> value) => AppendPermission(key, value.ToArray());

    public bool ContainsKey(PermissionIdentity key) => _permissions.ContainsKey(key);

    public bool Remove(PermissionIdentity key) => _permissions.Remove(key);

    public bool TryGetValue(PermissionIdentity key, [MaybeNullWhen(false)] out IEnumerable<ResourcePermission> value) => _permissions.TryGetValue(key, out value);

    public void Clear() => _permissions.Clear();

    public IEnumerator<KeyValuePair<PermissionIdentity, IEnumerable<ResourcePermission>>> GetEnumerator() => _permissions.GetEnumerator();

    bool ICollection<KeyValuePair<PermissionIdentity, IEnumerable<ResourcePermission>>>.IsReadOnly => false;

    void ICollection<KeyValuePair<PermissionIdentity, IEnumerable<ResourcePermission>>>.Add(KeyValuePair<PermissionIdentity, IEnumerable<ResourcePermission>> item) => AppendPermission(item.Key, item.Value.ToArray());

    /// <summary>
    /// Matching uses the dictionary's default pair comparison, so the value has to be the same
    /// sequence instance.
    /// </summary>
    bool ICollection<KeyValuePair<PermissionIdentity, IEnumerable<ResourcePermission>>>.Contains(KeyValuePair<PermissionIdentity, IEnumerable<ResourcePermission>> item) => _permissions.Contains(item);

    void ICollection<KeyValuePair<PermissionIdentity, IEnumerable<ResourcePermission>>>.CopyTo(KeyValuePair<PermissionIdentity, IEnumerable<ResourcePermission>>[] array, int arrayIndex) => ((ICollection<KeyValuePair<PermissionIdentity, IEnumerable<ResourcePermission>>>)_permissions).CopyTo(array, arrayIndex);

    /// <summary>
    /// Removes by key only; the value in the pair is ignored.
    /// </summary>
    bool ICollection<KeyValuePair<PermissionIdentity, IEnumerable<ResourcePermission>>>.Remove(KeyValuePair<PermissionIdentity, IEnumerable<ResourcePermission>> item) => Remove(item.Key);

    IEnumerator IEnumerable.GetEnumerator() => _permissions.GetEnumerator();

    IEnumerable<PermissionIdentity> IReadOnlyDictionary<PermissionIdentity, IEnumerable<ResourcePermission>>.Keys => _permissions.Keys;

    IEnumerable<IEnumerable<ResourcePermission>> IReadOnlyDictionary<PermissionIdentity, IEnumerable<ResourcePermission>>.Values => _permissions.Values;

    /// <summary>
    /// Wraps the source dictionary instead of copying it, so later changes to the writable
    /// collection still show through; the inheritance fields are fixed at creation.
    /// </summary>
    private sealed class ReadOnlyPermissionCollection : IPermissionCollection
    {
        private readonly ReadOnlyDictionary<PermissionIdentity, IEnumerable<ResourcePermission>> _permissions;

        public ReadOnlyPermissionCollection(PermissionCollection source)
        {
            // The wrapper goes through the collection's own dictionary interface, so key lookups
            // keep its case-insensitive matching.
            _permissions = new ReadOnlyDictionary<PermissionIdentity, IEnumerable<ResourcePermission>>(source);
            Inherited = source.Inherited;
            InheritedFrom = source.InheritedFrom;
        }

        public bool Inherited { get; }

        public string? InheritedFrom { get; }

        public IEnumerable<ResourcePermission> this[PermissionIdentity key] => _permissions[key];

        public IEnumerable<PermissionIdentity> Keys => _permissions.Keys;

        public IEnumerable<IEnumerable<ResourcePermission>> Values => _permissions.Values;

        public int Count => _permissions.Count;

        public bool ContainsKey(PermissionIdentity key) => _permissions.ContainsKey(key);

        public bool TryGetValue(PermissionIdentity key, [MaybeNullWhen(false)] out IEnumerable<ResourcePermission> value) => _permissions.TryGetValue(key, out value);

        public IEnumerator<KeyValuePair<PermissionIdentity, IEnumerable<ResourcePermission>>> GetEnumerator() => _permissions.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _permissions.GetEnumerator();
    }
}
