using System.Collections;

namespace Dalnonix.Cms.Preview1;

/// <summary>
/// Creates pages over sequences; the items are kept as given and not enumerated here.
/// </summary>
public static class PagedEnumerable
{
    public static IPagedEnumerable<T> Create<T>(this IEnumerable<T> items, int pageIndex, int pageSize, int totalItemCount) =>
        new Page<T>(items, pageIndex, pageSize, totalItemCount);

    public static IPagedEnumerable<T> Empty<T>() => new Page<T>([], 0, 0, 0);

    /// <summary>
    /// Maps each item of the page, keeping its page index, page size and total.
    /// </summary>
    public static IPagedEnumerable<TResult> Select<T, TResult>(IPagedEnumerable<T> source, Func<T, TResult> selector) =>
        new Page<TResult>(Enumerable.Select(source, selector), source.PageIndex, source.PageSize, source.TotalItemCount);

    private sealed class Page<T>(IEnumerable<T> items, int pageIndex, int pageSize, int totalItemCount) : IPagedEnumerable<T>
    {
        public int PageIndex { get; } = pageIndex;

        public int PageSize { get; } = pageSize;

        public int TotalItemCount { get; } = totalItemCount;

        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
