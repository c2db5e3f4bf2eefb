namespace Dalnonix.Cms.Preview1;

/// <summary>
/// One page of a larger sequence; a total of -1 means the full count is not known.
/// </summary>
public interface IPagedEnumerable<T> : IEnumerable<T>
{
    int PageIndex { get; }

    int PageSize { get; }

    int TotalItemCount { get; }
}
