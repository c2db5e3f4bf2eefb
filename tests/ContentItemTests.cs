/*
 * Tests content items against two read-only content types: an article with string, float, list,
 * reference, component and content list properties, and a teaser used as its component type. They
 * cover a full JSON round trip through a resolver, and reading when the types travel in a JSON
 * envelope instead. They also check the JSON path reported for bad values, the dropping of null
 * component entries, and the type checks the property dictionary makes on every set.
 */
using System.Text.Json;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content.Models.Tests;

public class ContentItemTests
{
    private const string Key = "0c2f7a1e9b8d4c3a8f6e5d4c3b2a1f0e";

    /// <summary>
    /// Teaser is the component type named by article's cta and ctas properties and by the inline
    /// body entry.
    /// </summary>
    internal static readonly IContentType Teaser = new ContentType("teaser", ContentBaseType.Component)
    {
        Properties = { ["title"] = new StringProperty(), ["count"] = new IntegerProperty() },
    }.AsReadOnly();

    internal static readonly IContentType Article = new ContentType("article", ContentBaseType.Page)
    {
        Properties =
        {
            ["title"] = new StringProperty(),
            ["score"] = new FloatProperty(),
            ["tags"] = new StringListProperty(),
            ["related"] = new ContentReferenceProperty(),
            ["cta"] = new ComponentProperty("teaser"),
            ["ctas"] = new ComponentListProperty("teaser"),
            ["body"] = new ContentListProperty(),
        },
    }.AsReadOnly();

    /// <summary>
    /// Returns a new item on each call, with one value for each article property. The body list
    /// mixes a component that only references content with one that carries inline teaser data.
    /// </summary>
    internal static ContentItem NewArticle() => new(Article, Key, "en")
    {
        DisplayName = "Hello",
        Status = VersionStatus.Draft,
        RouteSegment = "hello",
        Properties =
        {
            ["title"] = "Hello world",
            ["score"] = 2.5,
            ["tags"] = new List<string> { "a", "b" },
            ["related"] = new ContentReference(Key, "sv", "3"),
            ["cta"] = new ContentData(Teaser) { Properties = { ["title"] = "More", ["count"] = 3 } },
            ["ctas"] = new List<IContentData> { new ContentData(Teaser) { Properties = { ["count"] = 1 } } },
            ["body"] = new List<IContentComponent>
            {
                new ContentComponent { Reference = new ContentReference(Key) },
                new ContentComponent { ContentType = "teaser", Content = new ContentData(Teaser) { Properties = { ["title"] = "Inline" } } },
            },
        },
    };

    [Fact]
    public void ContentItemRoundTripsThroughJsonWithAResolver()
    {
        // The resolver knows both types, so reading finds article for the item and teaser for its
        // components.
        var options = Json.Options(Article, Teaser);
        var json = Json.Write(NewArticle(), options);

        var item = Json.Read<ContentItem>(json, options);

        Assert.Equal((Key, "en", "article", "Hello", VersionStatus.Draft), (item.Key, item.Locale, item.ContentType, item.DisplayName, item.Status));
        Assert.Equal("Hello world", item.Properties["title"]);
        Assert.Equal(2.5, item.Properties["score"]);
        Assert.Equal(["a", "b"], (IEnumerable<string>)item.Properties["tags"]);
        Assert.Equal(new ContentReference(Key, "sv", "3"), item.Properties["related"]);
        Assert.Equal(3, ((IContentData)item.Properties["cta"]).Properties["count"]);
        Assert.Equal(1, Assert.Single((IEnumerable<IContentData>)item.Properties["ctas"]).Properties["count"]);
        var body = ((IEnumerable<IContentComponent>)item.Properties["body"]).ToList();
        Assert.Equal(new ContentReference(Key), body[0].Reference);
        Assert.Equal("Inline", body[1].Content!.Properties["title"]);
        // Writing what was read gives the same text, whether the item was read as ContentItem or
        // as IContentItem.
        Assert.Equal(json, Json.Write(item, options));
        Assert.Equal(json, Json.Write(Json.Read<IContentItem>(json, options), options));
    }

    [Fact]
    public void EnvelopeCarriesTheContentTypesTheResolverLacks()
    {
        // The envelope puts both content types before the item. Json.Options() below has no types,
        // so the reader can learn them only from contentTypes.
        var json = $$"""{"contentTypes":[{{Json.Write(Article)}},{{Json.Write(Teaser)}}],"item":{{Json.Write(NewArticle(), Json.Options(Article, Teaser))}}}""";

        var item = Json.Read<ContentItem>(json, Json.Options());
        // Two envelopes in one array differ only in the cta title, which is changed to Less in the
        // second; each element must read its own values, giving More and then Less.
        var items = Json.Read<List<ContentItem>>($"[{json},{json.Replace("\"More\"", "\"Less\"")}]", Json.Options());

        Assert.Equal("More", ((IContentData)item.Properties["cta"]).Properties["title"]);
        Assert.Equal(["More", "Less"], items.Select(i => ((IContentData)i.Properties["cta"]).Properties["title"]));
    }

    /// <summary>
    /// Each case pairs a bad properties object with the path the JsonException must carry. The
    /// cases are wrong scalar kinds, a wrong list element, a value that is not a reference, inline
    /// content without contentType, an unknown content type and a non-object list entry.
    /// </summary>
    [Theory]
    [InlineData("""{"title":5}""", "properties.title")]
    [InlineData("""{"tags":"a"}""", "properties.tags")]
    [InlineData("""{"tags":["a",1]}""", "properties.tags[1]")]
    [InlineData("""{"related":"http://x"}""", "properties.related")]
    [InlineData("""{"cta":{"count":"x"}}""", "properties.cta.count")]
    [InlineData("""{"body":[{},{},{"contentType":"teaser","content":{"title":7}}]}""", "properties.body[2].content.title")]
    [InlineData("""{"body":[{"content":{"title":"x"}}]}""", "properties.body[0]")]
    [InlineData("""{"body":[{"contentType":"missing"}]}""", "properties.body[0].contentType")]
    [InlineData("""{"body":["x"]}""", "properties.body[0]")]
    [InlineData("""{"cta":5,"title":"x"}""", "properties.cta")]
    [InlineData("""{"body":[{"contentType":"teaser","content":5},{}]}""", "properties.body[0].content")]
    public void BadPropertyValuesFailWithTheirPath(string properties, string path)
    {
        var json = $$"""{"key":"{{Key}}","contentType":"article","properties":{{properties}}}""";

        var error = Assert.ThrowsAny<JsonException>(() => Json.Read<ContentItem>(json, Json.Options(Article, Teaser)));

        // The path counts from the item; for example, a title of 7 in the third body entry's
        // inline content reports properties.body[2].content.title.
        Assert.Equal(path, error.Path);
    }

    [Fact]
    public void NullComponentListItemsAreDropped()
    {
        // A null entry comes before a valid one, and the title after ctas checks that reading
        // continues past the list.
        var json = $$$"""{"key":"{{{Key}}}","contentType":"article","properties":{"ctas":[null,{"count":2}],"title":"x"}}""";

        var item = Json.Read<ContentItem>(json, Json.Options(Article, Teaser));

        Assert.Equal(2, Assert.Single((IEnumerable<IContentData>)item.Properties["ctas"]).Properties["count"]);
        Assert.Equal("x", item.Properties["title"]);
    }

    [Fact]
    public void PropertyValuesAreCheckedAgainstTheSchema()
    {
        // An item created from a type checks each value set on its properties against that type's
        // definitions.
        var properties = new ContentItem(Article).Properties;
        properties["title"] = "kept";
        // A dictionary not tied to any type still accepts arrays and Uri values, but it rejects an
        // arbitrary object.
        var untyped = new ContentPropertyDictionary { ["any"] = new[] { 1, 2 }, ["uri"] = new Uri("http://x") };

        // Wrong value kinds, null list elements and a component where component data is expected
        // all throw ArgumentException, whether set through the indexer or through Add.
        Assert.Throws<ArgumentException>(() => properties["title"] = 5);
        Assert.Throws<ArgumentException>(() => properties["tags"] = 5);
        Assert.Throws<ArgumentException>(() => properties["tags"] = new List<string?> { "a", null });
        Assert.Throws<ArgumentException>(() => properties["ctas"] = new List<object> { "not data" });
        Assert.Throws<ArgumentException>(() => properties.Add("cta", new ContentComponent()));
        Assert.Throws<ArgumentException>(() => untyped["other"] = new object());
        // Null is accepted and keys match ignoring case, so TAGS sets tags and Title reads the
        // null title.
        properties["title"] = null!;
        properties["TAGS"] = new[] { "x" };
        // A list of the concrete ContentComponent class is accepted for the content list property.
        properties["body"] = new List<ContentComponent> { new() };
        Assert.Equal(new[] { "x" }, properties["tags"]);
        Assert.Null(properties["Title"]);
        // The rejected set leaves the untyped dictionary with its two entries.
        Assert.Equal(2, untyped.Count);
    }
}
