/*
 * Checks the AsReadOnly and AsWritable pair across model kinds. Models gathers one instance of
 * each kind, plus every property definition of ContentTypeTests.AllKinds and each list property's
 * item definition. The theory requires the read-only form to be another type, and the writable
 * copy to be a fresh instance of the original class with identical JSON. Two facts check that
 * read-only views are snapshots and that copies keep permissions and case-insensitive sets.
 */
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content.Models.Tests;

public class ReadOnlyWritableTests
{
    public static TheoryData<object> Models()
    {
        var type = ContentTypeTests.AllKinds();
        type.Permissions.AppendPermission(new PermissionIdentity("ann", PermissionIdentityType.User), ContentPermission.Read);
        var metadata = new ContentMetadata("0c2f7a1e9b8d4c3a8f6e5d4c3b2a1f0e", "article") { Locales = { ["en"] = new ContentLocaleInfo("English") } };
        metadata.Permissions.AppendPermission(new PermissionIdentity("editors", PermissionIdentityType.Role), ContentPermission.FullAccess);
        var models = new TheoryData<object>
        {
            type, ContentItemTests.NewArticle(), new ContentData(ContentItemTests.Teaser) { Properties = { ["title"] = "x" } },
            new ContentData(ContentItemTests.Article) { Properties = { ["ctas"] = new List<ContentData> { new(ContentItemTests.Teaser) }.AsReadOnly() } },
            new ContentComponent { ContentType = "teaser", Name = "n", Segments = { "s" } },
            new Manifest { ContentTypes = { type }, PropertyGroups = { new PropertyGroup("seo") { DisplayName = "SEO" } } },
            metadata, new Workspace("ws") { DisplayName = "Work" },
            new WorkspaceItem(new ContentReference("0c2f7a1e9b8d4c3a8f6e5d4c3b2a1f0e"), "news"),
            new EnumerationSettings<int> { Values = { [1] = "one" } }, new ImageDescriptor(10, 20),
            new PropertyFormat("color", PropertyDataType.String) { DisplayName = "Color" },
            new GenericListProperty(),
        };
        // Each property of the full type becomes its own case, and list properties add their Items
        // definition as well.
        foreach (var property in type.Properties.Values)
        {
            models.Add(property);
            if (property is ListProperty list)
                models.Add(list.Items);
        }
        return models;
    }

    [Theory]
    [MemberData(nameof(Models))]
    public void AsReadOnlyAndAsWritableGiveEqualCopies(object model)
    {
        var options = Json.Options(ContentItemTests.Article, ContentItemTests.Teaser);
        var readOnly = ((IWritable)model).AsReadOnly();
        var writable = ((IReadOnly)readOnly).AsWritable();

        // The writable copy must be the original class but a new object. The JSON comparison uses
        // options with both test content types so that content data can resolve its type.
        Assert.IsNotType(model.GetType(), readOnly);
        Assert.IsType(model.GetType(), writable);
        Assert.NotSame(model, writable);
        Assert.Equal(Json.Write(model, options), Json.Write(writable, options));
    }

    [Fact]
    public void ReadOnlyViewsAreSnapshots()
    {
        var type = ContentTypeTests.AllKinds();
        var readOnly = type.AsReadOnly();
        var title = (StringProperty)type.Properties["title"];
        var image = (BinaryProperty)type.Properties["image"];
        var readOnlyImage = (IBinaryProperty)image;

        // These changes come after AsReadOnly. The snapshot keeps "Article", 80 and 64, while
        // readOnlyImage is the writable object seen through its interface and so shows width 1,
        // from a different descriptor instance.
        type.DisplayName = "Changed";
        title.MaximumLength = 1;
        image.ImageDescriptor!.Width = 1;

        Assert.Equal("Article", readOnly.DisplayName);
        Assert.Equal(80, ((IStringProperty)readOnly.Properties["title"]).MaximumLength);
        Assert.Equal(64, ((IBinaryProperty)readOnly.Properties["image"]).ImageDescriptor!.Width);
        Assert.Equal(1, readOnlyImage.ImageDescriptor!.Width);
        Assert.NotSame(image.ImageDescriptor, readOnlyImage.ImageDescriptor);
    }

    [Fact]
    public void CopiedContentTypeKeepsPermissionsAndCaseInsensitiveSets()
    {
        var type = ContentTypeTests.AllKinds();
        type.Permissions.AppendPermission(new PermissionIdentity("ann", PermissionIdentityType.User), ContentPermission.Edit);

        // The copy goes through a read-only view and back, and it must still give ann Edit,
        // matched here as "ANN" ignoring case.
        var copy = type.AsReadOnly().AsWritable();
        copy.MayContainTypes.Add("NEWS");
        copy.MediaFileExtensions.Add("jpg");
        // "jpg" and "JPG" count as one extension, so the set compares ignoring case.
        copy.MediaFileExtensions.Add("JPG");

        Assert.True(copy.Permissions.HasPermission(new PermissionIdentity("ANN", PermissionIdentityType.User), ContentPermission.Edit));
        // A Manifest built from a read-only manifest still writes the type's permissions.
        Assert.Contains("\"users\":{\"ann\":[\"edit\"]}", Json.Write(new Manifest(new Manifest { ContentTypes = { type } }.AsReadOnly())));
        Assert.Single(copy.MayContainTypes);
        Assert.Single(copy.MediaFileExtensions);
    }
}
