using System.ComponentModel;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content.Models.Tests;

public class ReferenceAndEnumTests
{
    private const string Key = "0c2f7a1e9b8d4c3a8f6e5d4c3b2a1f0e";

    [Fact]
    public void ContentReferencesParseFormatAndCompare()
    {
        // The key is upper case, a slash comes before the query, and loc and ver carry locale and
        // version. Key keeps the case it was given in.
        var full = ContentReference.Parse($"cms://content/{Key.ToUpperInvariant()}/?loc=sv&ver=7");

        Assert.Equal((Key.ToUpperInvariant(), "sv", "7"), (full.Key, full.Locale, full.Version));
        Assert.Equal($"cms://content/{Key}?loc=sv&ver=7", new ContentReference(Key, "sv", "7").ToString());
        // An empty locale drops loc from the query, and with neither locale nor version the query
        // is left off entirely.
        Assert.Equal($"cms://content/{Key}?ver=7", new ContentReference(Key, "", "7").ToString());
        Assert.Equal($"cms://content/{Key}", ContentReference.Parse($"cms://content/{Key}").ToString());
        // Equality ignores case in both key and locale: a lower-case key with "SV" equals the
        // parsed upper-case key with "sv".
        Assert.Equal(new ContentReference(Key, "SV", "7"), full);
        Assert.NotEqual(new ContentReference(Key, "en", "7"), full);
        Assert.True(full.Equals(new ContentReference(Key, "en", "7"), ignoreLocale: true));
        Assert.True(full.Equals(new ContentReference(Key, "sv"), ignoreVersion: true));
        // ignoreVersion on its own still compares locale, so "sv" against "en" fails.
        Assert.False(full.Equals(new ContentReference(Key, "en"), ignoreVersion: true));
        Assert.True(full.Equals(new ContentReference(Key), ignoreVersion: true, ignoreLocale: true));
        // An empty string parses to the shared Empty instance.
        Assert.Same(ContentReference.Empty, ContentReference.Parse(""));
        Assert.Equal("\"cms://content/" + Key + "?loc=sv\"", Json.Write(new ContentReference(Key, "sv")));
    }

    /// <summary>
    /// Each value breaks one rule: a 31-character key, a key of all zeros, a binary path, an http
    /// scheme, an extra path segment, and no scheme.
    /// </summary>
    [Theory]
    [InlineData("cms://content/0c2f7a1e9b8d4c3a8f6e5d4c3b2a1f0")]
    [InlineData("cms://content/00000000000000000000000000000000")]
    [InlineData("cms://binary/0c2f7a1e9b8d4c3a8f6e5d4c3b2a1f0e")]
    [InlineData("http://content/0c2f7a1e9b8d4c3a8f6e5d4c3b2a1f0e")]
    [InlineData("cms://content/a/0c2f7a1e9b8d4c3a8f6e5d4c3b2a1f0e")]
    [InlineData("content/0c2f7a1e9b8d4c3a8f6e5d4c3b2a1f0e")]
    public void MalformedReferencesDoNotParse(string value)
    {
        Assert.False(ContentReference.TryParse(value, out _));
        Assert.Throws<FormatException>(() => ContentReference.Parse(value));
    }

    [Fact]
    public void ContentKeysAreGuidsWithoutHyphens()
    {
        var key = ContentKey.New();

        Assert.True(ContentKey.IsValid(key));
        Assert.Equal(32, key.Length);
        Assert.False(ContentKey.IsValid(Guid.NewGuid().ToString()));
        Assert.False(ContentKey.IsValid(new string('0', 32)));
        // Formatting the parsed GUID without hyphens gives back the same key, and Guid.Empty
        // formats to an empty string.
        Assert.Equal(key, ContentKey.FormatAsKey(Guid.ParseExact(key, "N")));
        Assert.Equal("", ContentKey.FormatAsKey(Guid.Empty));
        Assert.True(ContentKey.Equals(key, key.ToUpperInvariant()));
    }

    /// <summary>
    /// standard says whether text should appear among the converter's standard values, which must
    /// also include the empty string.
    /// </summary>
    private static void AssertStringEnum<T>(T known, string text, string json, bool standard = true) where T : struct
    {
        var converter = TypeDescriptor.GetConverter(typeof(T));
        // An unknown string still converts and keeps its text exactly as given.
        var unknown = converter.ConvertFrom("Not-Known")!;

        // Conversion from text ignores case, conversion back gives the canonical spelling, and
        // reading JSON ignores case too.
        Assert.Equal(known, converter.ConvertFrom(text.ToUpperInvariant()));
        Assert.Equal(text, converter.ConvertTo(known, typeof(string)));
        Assert.Equal("Not-Known", unknown.ToString());
        Assert.Equal(standard, converter.GetStandardValues()!.Cast<string>().Contains(text));
        Assert.Contains("", converter.GetStandardValues()!.Cast<string>());
        Assert.True(converter.CanConvertFrom(typeof(string)));
        Assert.Equal(json, Json.Write(known));
        Assert.Equal(known, Json.Read<T>(json.ToUpperInvariant()));
        // The default value writes as JSON null.
        Assert.Equal("null", Json.Write(default(T)));
    }

    [Fact]
    public void StringEnumerationsConvertToAndFromStrings()
    {
        AssertStringEnum(ContentBaseType.Component, "component", "\"component\"");
        AssertStringEnum(PropertyDataType.DateTime, "dateTime", "\"dateTime\"");
        AssertStringEnum(VersionStatus.PreviouslyPublished, "previous", "\"previous\"");
        AssertStringEnum(LocaleStatus.Draft, "draft", "\"draft\"");
        AssertStringEnum(PackageJobStatus.Faulted, "faulted", "\"faulted\"");
        AssertStringEnum(ContentTypeFeature.PublishPeriod, "publishPeriod", "\"publishPeriod\"");
        AssertStringEnum(ContentTypeUsage.Property, "property", "\"property\"");
        AssertStringEnum(PermissionIdentityType.Role, "role", "\"role\"");
        // Publish converts like the others but is not in the standard values list.
        AssertStringEnum(ContentPermission.Publish, "publish", "\"publish\"", standard: false);
    }

    [Fact]
    public void StringEnumerationsCompareIgnoringCase()
    {
        Assert.Equal(VersionStatus.InReview, (VersionStatus)"INREVIEW");
        Assert.Equal("inReview", ((VersionStatus)"INREVIEW").ToString());
        Assert.Equal("Custom", ((ContentBaseType)"Custom").ToString());
        Assert.False(ContentBaseType.IsDefined((ContentBaseType)"Custom"));
        Assert.True(PackageType.IsDefined((PackageType)"MANIFEST"));
        Assert.Equal(PackageType.Manifest, (PackageType)"Manifest");
        // ResourcePermission accepts content type permissions by name but does not count
        // ContentPermission.Read among its defined values.
        Assert.False(ResourcePermission.IsDefined(ContentPermission.Read));
        Assert.Equal(ContentTypePermission.CreateContent, (ResourcePermission)"CREATECONTENT");
        // Casting an empty string yields the default value, while casting null throws.
        Assert.Equal(default, (LocaleStatus)"");
        // GetValues must list each value once.
        Assert.Equal(PropertyDataType.GetValues().Count(), PropertyDataType.GetValues().Distinct().Count());
        Assert.Throws<ArgumentNullException>(() => (ContentTypeFeature)null!);
    }
}
