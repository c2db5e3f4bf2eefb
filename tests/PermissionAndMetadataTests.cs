/*
 * Checks permission collections, their JSON form, and JSON round trips of manifests, property
 * groups, metadata, workspaces and workspace items. AssertRoundTrip writes a writable model and
 * reads it back both as its read-only interface and as the writable class. It requires the
 * read-only copy to be a different type and the writable copy to reproduce the same JSON.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.Tests;

public class PermissionAndMetadataTests
{
    private const string Key = "0c2f7a1e9b8d4c3a8f6e5d4c3b2a1f0e";
    private static readonly PermissionIdentity Ann = new("ann", PermissionIdentityType.User);
    private static readonly PermissionIdentity Editors = new("editors", PermissionIdentityType.Role);

    [Fact]
    public void PermissionsAppendRemoveAndCheck()
    {
        var permissions = new PermissionCollection();
        permissions.AppendPermission(Ann, ContentPermission.Read);
        // Appending to an identity that already holds Read adds Edit alongside it.
        permissions.AppendPermission(Ann, ContentPermission.Edit, ContentPermission.Read);
        permissions.AppendPermission(Editors, ContentPermission.FullAccess);
        var view = permissions.AsReadOnly();
        // Removes one permission from an identity that holds FullAccess. The assertions below
        // expect Delete to be absent both from the collection and from the view taken before this
        // call.
        permissions.RemovePermission(Editors, ContentPermission.Delete);
        // Removing from an identity with no entry adds nothing, which is why Count stays at 2, one
        // for each identity.
        permissions.RemovePermission(new PermissionIdentity("nobody", PermissionIdentityType.User), ContentPermission.Read);

        // Identity names match regardless of case, but the identity type must match too, as the
        // Role check for "ann" shows.
        Assert.True(permissions.HasPermission(new PermissionIdentity("ANN", PermissionIdentityType.User), ContentPermission.Read, ContentPermission.Edit));
        Assert.False(permissions.HasPermission(Ann, ContentPermission.Read, ContentPermission.Delete));
        Assert.True(permissions.HasAnyPermission(Ann, ContentPermission.Delete, ContentPermission.Edit));
        Assert.False(permissions.HasAnyPermission(Editors, ContentPermission.Delete));
        Assert.False(permissions.HasPermission(new PermissionIdentity("ann", PermissionIdentityType.Role), ContentPermission.Read));
        Assert.False(view.HasAnyPermission(Editors, ContentPermission.Delete, ContentTypePermission.CreateContent));
        Assert.Equal(2, permissions.Count);
    }

    [Fact]
    public void PermissionsRoundTripThroughJson()
    {
        var permissions = new PermissionCollection("parent");
        permissions.AppendPermission(Ann, ContentPermission.Read);
        permissions.AppendPermission(Editors, ContentTypePermission.CreateContent);
        var json = Json.Write(permissions);

        var writable = Json.Read<PermissionCollection>(json);
        var readOnly = Json.Read<IPermissionCollection>(json);

        // A parent name writes inherited as true along with inheritedFrom, and users and roles are
        // maps from name to permission list. An empty collection writes just {}.
        Assert.Equal("""{"inherited":true,"inheritedFrom":"parent","users":{"ann":["read"]},"roles":{"editors":["createContent"]}}""", json);
        Assert.Equal(json, Json.Write(writable));
        Assert.Equal(json, Json.Write(readOnly));
        Assert.True(readOnly.HasPermission(Editors, ContentTypePermission.CreateContent));
        Assert.Equal("{}", Json.Write(new PermissionCollection()));
        var inheritedOnly = Json.Read<IPermissionCollection>(Json.Write(new PermissionCollection("parent")));
        Assert.Equal((true, "parent"), (inheritedOnly.Inherited, inheritedOnly.InheritedFrom));
    }

    [Fact]
    public void ManifestGroupsMetadataAndWorkspacesRoundTripThroughJson()
    {
        var metadata = new ContentMetadata(Key, "article") { Owner = Key, Locales = { ["sv"] = new ContentLocaleInfo("Svenska") { Status = LocaleStatus.Published } } };
        metadata.Permissions.AppendPermission(Ann, ContentPermission.Read);
        var manifest = new Manifest { ContentTypes = { new ContentType("article") }, PropertyGroups = { new PropertyGroup("seo") { DisplayName = "SEO", SortOrder = 2 } } };
        var workspace = new Workspace("ws") { DisplayName = "Work", CreatedBy = "ann" };
        var workspaceItem = new WorkspaceItem(new ContentReference(Key, "sv"), "news");

        AssertRoundTrip<Manifest, IManifest>(manifest, m => m.PropertyGroups!.Single().DisplayName, "SEO");
        AssertRoundTrip<PropertyGroup, IPropertyGroup>(manifest.PropertyGroups[0], g => g.SortOrder, 2);
        // The locale was stored as "sv" and is looked up as "SV", so after the round trip the
        // locale keys must match ignoring case.
        AssertRoundTrip<ContentMetadata, IContentMetadata>(metadata, m => m.Locales["SV"].Status, LocaleStatus.Published);
        AssertRoundTrip<ContentMetadata, IContentMetadata>(metadata, m => m.Permissions.HasPermission(Ann, ContentPermission.Read), true);
        AssertRoundTrip<Workspace, IWorkspace>(workspace, w => w.CreatedBy!, "ann");
        AssertRoundTrip<WorkspaceItem, IWorkspaceItem>(workspaceItem, w => w.Reference, new ContentReference(Key, "sv"));
        // Inside a workspace item the reference is written as an object with an empty version, not
        // as the URI string that a bare ContentReference produces.
        Assert.Contains($$"""{"reference":{"key":"{{Key}}","locale":"sv","version":""},"category":"news"}""", Json.Write(workspaceItem));
    }

    /// <summary>
    /// TWritable must implement TReadOnly, so the same read function can inspect both deserialized
    /// shapes.
    /// </summary>
    private static void AssertRoundTrip<TWritable, TReadOnly>(TWritable model, Func<TReadOnly, object> read, object expected)
        where TWritable : TReadOnly
    {
        var json = Json.Write(model);

        var readOnly = Json.Read<TReadOnly>(json);

        Assert.Equal(expected, read(readOnly));
        Assert.Equal(expected, read(Json.Read<TWritable>(json)));
        Assert.IsNotType<TWritable>(readOnly);
        Assert.Equal(json, Json.Write(Json.Read<TWritable>(json)));
    }
}
