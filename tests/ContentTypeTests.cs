/*
 * Tests content type definitions and their JSON form. AllKinds builds a type with a property of
 * every kind, and Classes maps each property key to the class it must read back as. The round trip
 * then checks classes, interfaces, settings and identical output text. Other tests cover property
 * order with keys that differ by case, class choice from type and items.type, enumeration writing
 * and reading, and writing an empty source when defaults are ignored.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content.Models.Tests;

public class ContentTypeTests
{
    /// <summary>
    /// Returns a new writable type on each call; cta's editor settings are added after the
    /// initializer through Set.
    /// </summary>
    internal static ContentType AllKinds()
    {
        var type = new ContentType("article", ContentBaseType.Page)
        {
            DisplayName = "Article",
            MayContainTypes = { "news" },
            Usage = { ContentTypeUsage.Property },
            Features = { ContentTypeFeature.Localization },
            Properties =
            {
                ["title"] = new StringProperty { MinimumLength = 1, MaximumLength = 80, Pattern = "^[A-Z]", Enumeration = new EnumerationSettings<string> { Values = { ["a"] = "A" } } },
                ["link"] = new UrlProperty { Format = "link" },
                ["featured"] = new BooleanProperty { Required = true },
                ["rating"] = new IntegerProperty { Minimum = 1, Maximum = 5 },
                ["price"] = new FloatProperty { Minimum = 0.5, Maximum = 9.5 },
                ["when"] = new DateTimeProperty { Minimum = new DateTimeOffset(2020, 1, 1, 0, 0, 0, TimeSpan.Zero) },
                ["related"] = new ContentReferenceProperty { AllowedTypes = { "article" } },
                ["block"] = new ContentProperty { RestrictedTypes = { "page" } },
                ["image"] = new BinaryProperty { ImageDescriptor = new ImageDescriptor(64, 32) },
                ["cta"] = new ComponentProperty("link") { Editor = "cta" },
                ["tags"] = new StringListProperty { MinimumItems = 1, MaximumItems = 3, Items = { MaximumLength = 10 } },
                ["links"] = new UrlListProperty(),
                ["flags"] = new BooleanListProperty(),
                ["scores"] = new IntegerListProperty { Items = { Minimum = 0 } },
                ["weights"] = new FloatListProperty(),
                ["dates"] = new DateTimeListProperty(),
                ["refs"] = new ContentReferenceListProperty { Items = { AllowedTypes = { "news" } } },
                ["blocks"] = new ContentListProperty(),
                ["files"] = new BinaryListProperty(),
                ["ctas"] = new ComponentListProperty("link"),
            },
        };
        type.Properties["cta"].EditorSettings.Set("size", "large");
        return type;
    }

    /// <summary>
    /// Lists the expected class for each AllKinds key, in the same order as its properties, because
    /// the first assertion compares the key sequences.
    /// </summary>
    private static readonly Dictionary<string, Type> Classes = new()
    {
        ["title"] = typeof(StringProperty), ["link"] = typeof(UrlProperty), ["featured"] = typeof(BooleanProperty),
        ["rating"] = typeof(IntegerProperty), ["price"] = typeof(FloatProperty), ["when"] = typeof(DateTimeProperty),
        ["related"] = typeof(ContentReferenceProperty), ["block"] = typeof(ContentProperty), ["image"] = typeof(BinaryProperty),
        ["cta"] = typeof(ComponentProperty), ["tags"] = typeof(StringListProperty), ["links"] = typeof(UrlListProperty),
        ["flags"] = typeof(BooleanListProperty), ["scores"] = typeof(IntegerListProperty), ["weights"] = typeof(FloatListProperty),
        ["dates"] = typeof(DateTimeListProperty), ["refs"] = typeof(ContentReferenceListProperty), ["blocks"] = typeof(ContentListProperty),
        ["files"] = typeof(BinaryListProperty), ["ctas"] = typeof(ComponentListProperty),
    };

    [Fact]
    public void ContentTypeOfEveryKindRoundTripsThroughJson()
    {
        var json = Json.Write(AllKinds());

        var writable = Json.Read<ContentType>(json);
        // Reading the same JSON as IContentType yields read-only interface implementations instead
        // of the writable classes.
        var readOnly = Json.Read<IContentType>(json);

        Assert.Equal(Classes.Keys, writable.Properties.Keys);
        Assert.All(writable.Properties, p => Assert.IsType(Classes[p.Key], p.Value));
        Assert.All(readOnly.Properties, p => Assert.IsAssignableFrom(Classes[p.Key].GetInterfaces().First(i => i.Name == "I" + Classes[p.Key].Name), p.Value));
        // Writing the writable reading, and the read-only reading after converting it back to
        // ContentType, must both reproduce the original JSON.
        Assert.Equal(json, Json.Write(writable));
        Assert.Equal(json, Json.Write(Json.Read<ContentType>(Json.Write(readOnly))));
        Assert.Equal(80, ((IStringProperty)readOnly.Properties["title"]).MaximumLength);
        Assert.Equal("A", ((IStringProperty)readOnly.Properties["title"]).Enumeration!.Values["a"]);
        Assert.Equal(10, ((IStringListProperty)readOnly.Properties["tags"]).Items.MaximumLength);
        Assert.Equal("link", ((IComponentListProperty)readOnly.Properties["ctas"]).Items.ContentType);
        Assert.Equal(["news"], ((IContentReferenceListProperty)readOnly.Properties["refs"]).Items.AllowedTypes!);
        Assert.Equal(64, ((IBinaryProperty)readOnly.Properties["image"]).ImageDescriptor!.Width);
        Assert.Equal("large", readOnly.Properties["cta"].EditorSettings!.Get<string>("size"));
    }

    [Fact]
    public void PropertiesKeepTheirOrderAndTheLastOfKeysDifferingByCase()
    {
        // Four keys, of which Title and title differ only by case.
        var type = new ContentType("article")
        {
            Properties = new Dictionary<string, ContentTypeProperty>
            {
                ["a"] = new StringProperty(), ["Title"] = new StringProperty(), ["b"] = new UrlProperty(), ["title"] = new BooleanProperty(),
            },
        };

        // Setting title removes the earlier Title entry and adds the key last, with its later
        // casing, so the order becomes a, b, title; lookup with TITLE still ignores case.
        Assert.Equal(["a", "b", "title"], type.Properties.Keys);
        Assert.IsType<BooleanProperty>(type.Properties["TITLE"]);
        // The order survives a JSON round trip.
        Assert.Equal(["a", "b", "title"], Json.Read<ContentType>(Json.Write(type)).Properties.Keys);
    }

    [Fact]
    public void PropertyFactoryChoosesTheClassByTypeAndItemType()
    {
        // Type names match ignoring case (DATETIME, Url), arrays take their class from items.type,
        // and custom types become generic properties that carry contentType. A null entry reads as
        // null.
        var json = """
            {"a":{"type":"DATETIME"},"b":{"type":"custom","contentType":"x"},"c":{"type":"array","items":{"type":"Url"}},
             "d":{"type":"array","items":{"type":"custom","contentType":"y"}},"e":{"type":"component","contentType":"teaser"},
             "f":{"type":"array","items":{"type":"component","contentType":"teaser"}},"g":null}
            """;

        var properties = Json.Read<Dictionary<string, ContentTypeProperty?>>(json);
        // Read through the interface, a float definition gives an IFloatProperty that is not the
        // writable FloatProperty.
        var readOnly = Json.Read<IContentTypeProperty>("""{"type":"float","minimum":1.5}""");

        Assert.IsType<DateTimeProperty>(properties["a"]);
        Assert.Equal("x", Assert.IsType<GenericProperty>(properties["b"]).ContentType);
        Assert.IsType<UrlListProperty>(properties["c"]);
        Assert.Equal("y", Assert.IsType<GenericListProperty>(properties["d"]).Items.ContentType);
        Assert.Equal("teaser", Assert.IsType<ComponentProperty>(properties["e"]).ContentType);
        Assert.Equal("teaser", Assert.IsType<ComponentListProperty>(properties["f"]).Items.ContentType);
        Assert.Null(properties["g"]);
        Assert.Equal(1.5, Assert.IsAssignableFrom<IFloatProperty>(readOnly).Minimum);
        Assert.IsNotType<FloatProperty>(readOnly);
    }

    [Fact]
    public void EmptyEnumerationWritesAnEmptyList()
    {
        var property = new StringProperty { Enumeration = new EnumerationSettings<string>() };

        var json = Json.Write(property);

        // An enumeration with no values is still written, as an empty values array, rather than
        // left out.
        Assert.EndsWith("\"enum\":{\"values\":[]}}", json);
        Assert.Empty(Json.Read<StringProperty>(json).Enumeration!.Values);
        // Both the writable class and the interface read it back as an empty enumeration, not a
        // null one.
        Assert.Empty(Json.Read<IStringProperty>(json).Enumeration!.Values);
    }

    [Fact]
    public void EnumerationIsReadPastItsOtherMembers()
    {
        // Unknown members inside enum are skipped whether they come before or after values, and
        // maxLength after enum is still read.
        var otherFirst = Json.Read<StringProperty>("""{"type":"string","enum":{"x":{"y":1},"values":[]},"maxLength":3}""");
        var otherLast = Json.Read<StringProperty>("""{"type":"string","enum":{"values":[{"value":"a","displayName":"A"}],"x":[1]},"maxLength":3}""");

        // With an unknown member before an empty values array, the enumeration reads as null while
        // maxLength still reads as 3.
        Assert.Equal((null, 3), (otherFirst.Enumeration, otherFirst.MaximumLength));
        Assert.Equal(("A", 3), (otherLast.Enumeration!.Values["a"], otherLast.MaximumLength));
    }

    [Fact]
    public void EmptySourceIsWrittenAsNullWhenDefaultsAreIgnored()
    {
        // A copy of the shared options that leaves default values out when writing.
        var options = new JsonSerializerOptions(Json.Options()) { DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault };

        var json = Json.Write(new ContentType("news"), options);

        // Source is still written, as null, even though defaults are skipped, and it comes before
        // features.
        Assert.Contains("\"source\":null,\"features\"", json);
        // Reading that null back gives an empty source, not null.
        Assert.Equal("", Json.Read<ContentType>(json, options).Source);
    }
}
