/*
 * Checks model validation rules. Validate runs DataAnnotations over every property and gathers the
 * results. ModelValidator.Validate instead throws InvalidModelException, with errors keyed by
 * member path through nested collections. The facts cover content items, content types and
 * property definitions, and each lists which members fail.
 */
using System.ComponentModel.DataAnnotations;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content.Models.Tests;

public class ValidationTests
{
    private static List<ValidationResult> Validate(object model)
    {
        var results = new List<ValidationResult>();
        // validateAllProperties makes every property-level attribute run, not only Required.
        Validator.TryValidateObject(model, new ValidationContext(model), results, validateAllProperties: true);
        return results;
    }

    [Fact]
    public void ModelValidatorNamesNestedMembers()
    {
        var type = new ContentType("article")
        {
            Properties = { ["title"] = new StringProperty { MinimumLength = 5, MaximumLength = 2 } },
        };
        var manifest = new Manifest { ContentTypes = { type } };

        // With one error, the exception message is that error's text and its key is the path
        // Properties[title].MaximumLength.
        var single = Assert.Throws<InvalidModelException>(() => ModelValidator.Validate(type));
        ((StringProperty)type.Properties["title"]).MaximumLength = -1;
        // The pattern "(" is not a valid regular expression, and the error is reported on the
        // list's item definition.
        type.Properties["body"] = new StringListProperty { MinimumItems = -1, Items = { Pattern = "(" } };
        // With several errors the message is GenericExceptionMessage, and each key starts with
        // memberPrefix and the ContentTypes index.
        var many = Assert.Throws<InvalidModelException>(() => ModelValidator.Validate(manifest, memberPrefix: "manifest."));

        Assert.Equal("The MaximumLength field must be greater than the MinimumLength field.", single.Message);
        Assert.Equal(["Properties[title].MaximumLength"], single.Errors.Keys);
        Assert.Same(type, single.Model);
        Assert.Equal(ModelValidator.GenericExceptionMessage, many.Message);
        Assert.Equal(
            ["manifest.ContentTypes[0].Properties[title].MaximumLength", "manifest.ContentTypes[0].Properties[body].MinimumItems", "manifest.ContentTypes[0].Properties[body].Items.Pattern"],
            many.Errors.Keys);
        Assert.Equal(2, many.Errors["manifest.ContentTypes[0].Properties[title].MaximumLength"].Count);
        Assert.True(ModelValidator.TryValidate(new ContentType("ok"), out var none));
        Assert.Empty(none);
    }

    [Fact]
    public void ContentItemRules()
    {
        var item = new ContentItem("article", "not-a-key", "not a locale!")
        {
            DisplayName = "",
            Published = DateTimeOffset.Now,
            Expired = DateTimeOffset.Now.AddDays(-1),
            DelayPublishUntil = DateTimeOffset.Now,
            Container = "0c2f7a1e9b8d4c3a8f6e5d4c3b2a1f0e",
        };
        var scheduled = new ContentItem("article") { Status = VersionStatus.Scheduled };

        // Container holds a well-formed key and is not reported. Expired falls a day before
        // Published.
        Assert.Equal(["Key", "Locale", "DisplayName", "Expired", "DelayPublishUntil"], Validate(item).SelectMany(r => r.MemberNames));
        // Scheduled status without DelayPublishUntil gives exactly one error.
        Assert.Equal("The delay publish timestamp must be assigned when status is set to 'scheduled'.", Assert.Single(Validate(scheduled)).ErrorMessage);
        // A generated key passes with either a region-specific or a language-only locale.
        Assert.Empty(Validate(new ContentItem("article", ContentKey.New(), "sv-SE")));
        Assert.Empty(Validate(new ContentItem("article", ContentKey.New(), "en")));
    }

    [Fact]
    public void ContentTypeRules()
    {
        var type = new ContentType("article", (ContentBaseType)"")
        {
            MayContainTypes = { "*", "news", "" },
            MediaFileExtensions = { "jpg" },
            Properties = { [""] = new StringProperty() },
        };
        var media = new ContentType("picture", ContentBaseType.Image) { MediaFileExtensions = { "jpg", "png" } };

        // The empty base type, the "*", "news" and empty entries (two errors), extensions on a
        // non-media type, and an empty property name are each reported. Order sorts the member
        // names so the list is stable.
        Assert.Equal(["BaseType", "MayContainTypes", "MayContainTypes", "MediaFileExtensions", "Properties"], Validate(type).SelectMany(r => r.MemberNames).Order());
        Assert.Empty(Validate(media));
        // A 51-character key yields one error.
        Assert.Single(Validate(new ContentType(new string('k', 51))));
    }

    [Fact]
    public void PropertyDefinitionRules()
    {
        var component = new ComponentProperty("teaser") { Required = true, Localized = true };
        var content = new ContentProperty { AllowedTypes = { "link", "block", "article" } };
        var date = new DateTimeProperty { Minimum = new DateTimeOffset(1700, 1, 1, 0, 0, 0, TimeSpan.Zero) };
        var unknown = new GenericProperty((PropertyDataType)"custom");

        // A component property may not be Required or Localized, and both are reported.
        Assert.Equal(["Required", "Localized"], Validate(component).SelectMany(r => r.MemberNames));
        // The message names "link" and "block", so "article" is accepted while those two are not.
        Assert.Contains("'link', 'block'", Assert.Single(Validate(content)).ErrorMessage);
        // The early Minimum is reported on that member alone.
        Assert.Equal("Minimum", Assert.Single(Validate(date)).MemberNames.Single());
        // An unknown data type is reported on Type.
        Assert.Equal("Type", Assert.Single(Validate(unknown)).MemberNames.Single());
        Assert.Empty(Validate(new FloatProperty { Minimum = 1, Maximum = 2 }));
    }
}
