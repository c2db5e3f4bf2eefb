/*
 * Checks paged sequences through JSON and HTTP. A page holding one article, with index 1, size 10
 * and total 11, is written and then read back as a writable page, as a read-only page and embedded
 * in a dictionary. A page of plain strings goes through the general page converter. SlicePage is
 * checked on a counted list and on an uncounted query, and ReadAsPagedEnumerableAsync is checked
 * on a full body, an empty body and a JSON-null body.
 */
using System.Net.Http.Json;
using System.Text;
using Dalnonix.Cms.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.Tests;

public class PagingTests
{
    /// <summary>
    /// Create takes the items, then page index, page size and total count, so this is page 1 of
    /// size 10, holding one of 11 items, as the EndsWith check below confirms.
    /// </summary>
    private static IPagedEnumerable<ContentItem> Page() => new[] { ContentItemTests.NewArticle() }.Create(1, 10, 11);

    [Fact]
    public void PageOfContentItemsRoundTripsWithAndWithoutContentTypes()
    {
        var options = Json.Options(ContentItemTests.Article, ContentItemTests.Teaser);
        var json = Json.Write(Page(), options);
        // json[1..] drops the opening brace so the content types can be spliced in as the first
        // member. The read-only read below uses options with no types, so it must find them in
        // this embedded list.
        var withTypes = $$"""{"contentTypes":[{{Json.Write(ContentItemTests.Article)}},{{Json.Write(ContentItemTests.Teaser)}}],{{json[1..]}}""";

        var writable = Json.Read<IPagedEnumerable<ContentItem>>(json, options);
        var readOnly = Json.Read<IPagedEnumerable<IContentItem>>(withTypes, Json.Options());
        // Entry "b" puts an unknown "extra" object ahead of the page members, which the reader has
        // to skip; both entries must still yield one item and a total of 11.
        var embedded = Json.Read<Dictionary<string, IPagedEnumerable<ContentItem>>>($$"""{"a":{{json}},"b":{"extra":{"x":2},{{json[1..]}}}""", options);

        Assert.StartsWith("""{"items":[{"key":""", json);
        Assert.EndsWith(""","pageIndex":1,"pageSize":10,"totalItemCount":11}""", json);
        Assert.Equal((1, 10, 11), (writable.PageIndex, writable.PageSize, writable.TotalItemCount));
        Assert.Equal((1, 10, 11), (readOnly.PageIndex, readOnly.PageSize, readOnly.TotalItemCount));
        Assert.Equal([(1, 11), (1, 11)], embedded.Values.Select(p => (p.Count(), p.TotalItemCount)));
        Assert.Equal("Hello world", Assert.Single(readOnly).Properties["title"]);
        Assert.IsNotType<ContentItem>(Assert.Single(readOnly));
        Assert.Equal(json, Json.Write(writable, options));
    }

    [Fact]
    public void PagesOfOtherItemsUseThePageConverter()
    {
        // Member names match regardless of case and the unknown member is skipped. The missing
        // pageIndex reads as 0 and the missing totalItemCount as -1, and the write below uses the
        // canonical lower-camel names.
        var page = Json.Read<IPagedEnumerable<string>>("""{"ITEMS":["a","b"],"pageSize":2,"extra":{"x":[1]}}""");

        Assert.Equal(["a", "b"], page);
        Assert.Equal((0, 2, -1), (page.PageIndex, page.PageSize, page.TotalItemCount));
        Assert.Equal("""{"items":["a","b"],"pageIndex":0,"pageSize":2,"totalItemCount":-1}""", Json.Write(page));
    }

    [Fact]
    public void SlicePageTakesTheRequestedPage()
    {
        // With 25 items, page size 10 and index 2, the page starts at position 20, so only 20 to
        // 24 remain. The list knows its count, so the total is 25.
        var counted = Enumerable.Range(0, 25).ToList().SlicePage(new ListOptions { PageSize = 10, PageIndex = 2 });
        // The filtered query has no count, so the total stays -1, while the page holds the first
        // five even numbers.
        var uncounted = Enumerable.Range(0, 25).Where(i => i % 2 == 0).SlicePage(5, 0);

        Assert.Equal([20, 21, 22, 23, 24], counted);
        Assert.Equal((2, 10, 25), (counted.PageIndex, counted.PageSize, counted.TotalItemCount));
        Assert.Equal([0, 2, 4, 6, 8], uncounted);
        Assert.Equal(-1, uncounted.TotalItemCount);
    }

    [Fact]
    public async Task PageIsReadFromHttpContent()
    {
        var options = Json.Options(ContentItemTests.Article, ContentItemTests.Teaser);
        var content = new StringContent(Json.Write(Page(), options), Encoding.UTF8, "application/json");

        var page = await content.ReadAsPagedEnumerableAsync<IContentItem, ContentItem>(options);
        // An empty body and a body holding JSON null both give an empty page rather than an error.
        var empty = await new ByteArrayContent([]).ReadAsPagedEnumerableAsync<IContentItem, ContentItem>(options);
        var fromNull = await JsonContent.Create<object?>(null).ReadAsPagedEnumerableAsync<IContentItem, ContentItem>(options);

        Assert.Equal(11, page.TotalItemCount);
        Assert.Equal("Hello", Assert.Single(page).DisplayName);
        Assert.Empty(empty);
        Assert.Empty(fromNull);
    }
}
