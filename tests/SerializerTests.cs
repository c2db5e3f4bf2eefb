/*
 * Checks ContentSerializer backed by the test resolver: writing and reading strings and streams in
 * compact and indented form, reading pages and content types back, and building HttpContent with
 * the right media type.
 */
using System.Net.Http.Headers;
using System.Text;
using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.Tests;

public class SerializerTests
{
    /// <summary>
    /// The resolver knows only the article and teaser types that the test items use.
    /// </summary>
    private readonly IContentSerializer _serializer = new ContentSerializer(new InMemoryResolver(ContentItemTests.Article, ContentItemTests.Teaser));

    [Fact]
    public async Task SerializerWritesAndReadsStringsAndStreams()
    {
        var item = ContentItemTests.NewArticle();
        var json = _serializer.Serialize(item);
        var indented = _serializer.Serialize(item, new ContentSerializerOptions { WriteIndented = true });
        using var stream = new MemoryStream();
        await _serializer.SerializeAsync(stream, new[] { item }.Create(0, 1, 1), new ContentSerializerOptions { WriteIndented = true });
        // The stream is rewound so DeserializeAsync reads from the start of what was written.
        stream.Position = 0;

        var page = await _serializer.DeserializeAsync<IPagedEnumerable<IContentItem>>(stream);
        var type = _serializer.Deserialize<IContentType>(_serializer.Serialize(ContentTypeTests.AllKinds()));

        Assert.DoesNotContain('\n', json);
        Assert.Contains("\n  \"key\": ", indented);
        // Reading the indented form and writing it again must give the compact form exactly.
        Assert.Equal(json, _serializer.Serialize(_serializer.Deserialize<ContentItem>(indented)));
        Assert.Contains("\n  \"items\": [", Encoding.UTF8.GetString(stream.ToArray()));
        Assert.Equal("Hello world", Assert.Single(page!).Properties["title"]);
        // The content type written and read back must keep all 20 property definitions.
        Assert.Equal(20, type.Properties.Count);
    }

    [Fact]
    public async Task JsonContentCarriesTheMediaType()
    {
        var plain = _serializer.CreateJsonContent(new ContentType("article"));
        var manifest = _serializer.CreateJsonContent(new Manifest(), MediaTypes.ManifestMediaType);

        // Without a media type argument the content is JSON with a UTF-8 charset; with one, that
        // media type is set instead.
        Assert.Equal("application/json; charset=utf-8", plain.Headers.ContentType!.ToString());
        Assert.Equal(MediaTypes.Manifest, manifest.Headers.ContentType!.MediaType);
        Assert.StartsWith("{\"key\":\"article\"", await plain.ReadAsStringAsync());
    }
}
