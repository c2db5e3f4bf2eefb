namespace Dalnonix.Cms.Preview1;

/// <summary>
/// Which page of a list to return: the page index is zero-based.
/// </summary>
public class ListOptions
{
    public int PageSize { get; set; }

    public int PageIndex { get; set; }
}
