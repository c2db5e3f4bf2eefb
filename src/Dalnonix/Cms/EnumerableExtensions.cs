/*
 * Gives LINQ-style helpers for paging a sequence into an IPagedEnumerable and for copying
 * collections into read-only lists and sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalnonix.Cms.Preview1;

namespace Dalnonix.Cms;

internal static class EnumerableExtensions
{
    public static IPagedEnumerable<T> SlicePage<T>(this IEnumerable<T> completeCollection, ListOptions options)
    {
        return SlicePage(completeCollection, options.PageSize, options.PageIndex);
    }

    public static IPagedEnumerable<T> SlicePage<T>(this IEnumerable<T> completeCollection, int pageSize, int pageIndex)
    {
        // The count is taken only when the source can report it without enumerating, such as a
        // list; otherwise -1 is passed on as the total.
        if (!completeCollection.TryGetNonEnumeratedCount(out var itemCount))
        {
            itemCount = -1;
        }
        
        return SlicePage(completeCollection, pageSize, pageIndex, itemCount);
    }

    public static IPagedEnumerable<T> SlicePage<T>(this IEnumerable<T> completeCollection, int pageSize, int pageIndex, int itemCount)
    {
        // pageIndex is zero-based. With pageSize 20 and pageIndex 2, the first 40 items are
        // skipped and the next 20 are taken; a zero or negative index starts at the first item.
        if (pageIndex > 0)
        {
            completeCollection = completeCollection.Skip(pageIndex * pageSize);
        }
        
        completeCollection = completeCollection.Take(pageSize);

        return PagedEnumerable.Create(completeCollection, pageIndex, pageSize, itemCount);
    }

    public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
    {
        foreach (var item in items)
        {
            collection.Add(item);
        }
    }

    /// <summary>
    /// ToList copies the items, so later changes to the source collection do not show through the
    /// result.
    /// </summary>
    public static IReadOnlyList<T> ToReadOnlyList<T>(this ICollection<T> collection) =>
        collection.ToList().AsReadOnly();

    /// <summary>
    /// Copying into a HashSet drops duplicates under the given comparer, or under the default
    /// comparer when none is passed.
    /// </summary>
    public static IReadOnlySet<T> ToReadOnlySet<T>(this ICollection<T> collection, IEqualityComparer<T>? comparer = null) =>
        new ReadOnlyHashSet<T>(collection.ToHashSet(comparer));
        
    /// <summary>
    /// Exposes only the query members of the wrapped set, so callers cannot add or remove through
    /// it.
    /// </summary>
    private class ReadOnlyHashSet<T> : IReadOnlySet<T>
    {
        private readonly HashSet<T> _set;
            
        public ReadOnlyHashSet(HashSet<T> set) => _set = set;
            
        public int Count => _set.Count;
        public bool Contains(T item) => _set.Contains(item);
        public IEnumerator<T> GetEnumerator() => _set.GetEnumerator();
        public bool IsProperSubsetOf(IEnumerable<T> other) => _set.IsProperSubsetOf(other);
        public bool IsProperSupersetOf(IEnumerable<T> other) => _set.IsProperSupersetOf(other);
        public bool IsSubsetOf(IEnumerable<T> other) => _set.IsSubsetOf(other);
        public bool IsSupersetOf(IEnumerable<T> other) => _set.IsSupersetOf(other);
        public bool Overlaps(IEnumerable<T> other) => _set.Overlaps(other);
        public bool SetEquals(IEnumerable<T> other) => _set.SetEquals(other);
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
