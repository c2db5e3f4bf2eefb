/*
 * Defines the built-in link component type, with URL, title, text and target properties and a
 * usage list holding Property. It also builds a case-insensitive lookup of public system
 * components by key.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Dalnonix.Cms.Preview1.Content.Models;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content;

internal static class SystemComponentTypes
{
    public const string LinkKey = "link";
    public static readonly IContentType LinkComponent =
        new ContentType(LinkKey, ContentBaseType.Component)
        {
            DisplayName = "Link Component",
            Description = "Component that represents an anchor link",
            Source = ContentTypeSources.System,
            Created = DateTimeOffset.Parse("1999-01-01 00:00:00Z", CultureInfo.InvariantCulture),
            SortOrder = int.MaxValue - 1,
            Properties =
            {
                { ContentPropertyConstants.Url, new UrlProperty() },
                { ContentPropertyConstants.Title, new StringProperty() },
                { ContentPropertyConstants.Text, new StringProperty() },
                { ContentPropertyConstants.Target, new StringProperty() }
            },
            Usage = { ContentTypeUsage.Property }
        }.AsReadOnly();
    
    /// <summary>
    /// This field must stay below LinkComponent, because static fields initialize in textual order
    /// and an earlier position would put null into the dictionary. Lookups ignore case, so Link and
    /// LINK both find the entry.
    /// </summary>
    public static readonly IReadOnlyDictionary<string, IContentType> PublicComponents =
        new ReadOnlyDictionary<string, IContentType>(new[] { LinkComponent }
                .ToDictionary(c => c.Key, c => c, StringComparer.OrdinalIgnoreCase));
}
