/*
 * JSON property names for the models. JsonKeys holds the camelCase names and JsonKeysLower holds
 * the same names in all-lowercase under matching member names. JsonKeysLower covers only some of
 * the JsonKeys members, so a lowered form exists only where a member is declared there.
 */
using Dalnonix.Cms.Preview1.Content.Models;

namespace Dalnonix.Cms.Preview1.Content.Models.Json
{
    /// <summary>
    /// camelCase property names. Changing a value changes the JSON name wherever the constant is
    /// used.
    /// </summary>
    internal static class JsonKeys
    {
        public const string AllowedTypes = "allowedTypes";
        public const string Container = "container";
        public const string Content = "content";
        public const string ContentType = "contentType";
        public const string ContentTypes = "contentTypes";
        public const string DelayPublishUntil = "delayPublishUntil";
        public const string Description = "description";
        public const string DisplayOption = "displayOption";
        public const string DisplayOptions = "displayOptions";
        public const string DisplayName = "displayName";
        public const string Editor = "editor";
        public const string EditorSettings = "editorSettings";
        /// <summary>
        /// The member is named Enumeration but the JSON name is the shorter "enum".
        /// </summary>
        public const string Enumeration = "enum";
        public const string Expired = "expired";
        public const string Format = "format";
        public const string Group = "group";
        public const string Height = "height";
        public const string Id = "id";
        /// <summary>
        /// Item and Items are separate names; only Items has a lowered form.
        /// </summary>
        public const string Item = "item";
        public const string Items = "items";
        public const string ImageDescriptor = "imageDescriptor";
        public const string Key = "key";
        public const string LastModified = "lastModified";
        public const string LastModifiedBy = "lastModifiedBy";
        public const string Locale = "locale";
        public const string Localized = "localized";
        public const string Maximum = "maximum";
        public const string MaxItems = "maxItems";
        public const string MaxLength = "maxLength";
        public const string Minimum = "minimum";
        public const string MinItems = "minItems";
        public const string MinLength = "minLength";
        public const string Name = "name";
        public const string Owner = "owner";
        public const string Pattern = "pattern";
        public const string Pregenerated = "pregenerated";
        public const string Properties = "properties";
        public const string Published = "published";
        public const string Reference = "reference";
        public const string RestrictedTypes = "restrictedTypes";
        public const string Required = "required";
        public const string RouteSegment = "routeSegment";
        public const string Segments = "segments";
        public const string SegmentationGroup = "segmentationGroup";
        public const string SortOrder = "sortOrder";
        public const string Status = "status";
        public const string Type = "type";
        public const string Value = "value";
        public const string Values = "values";
        public const string Version = "version";
        public const string Versions = "versions";
        public const string Width = "width";
    }

    /// <summary>
    /// Lowercase forms of the JsonKeys names. When a JsonKeys value changes, change the member of
    /// the same name here to keep the pair in step, for example ContentType "contentType" and
    /// "contenttype".
    /// </summary>
    internal static class JsonKeysLower
    {
        /// <summary>
        /// Multi-word names are folded, not split: "allowedTypes" becomes "allowedtypes".
        /// </summary>
        public const string AllowedTypes = "allowedtypes";
        public const string Container = "container";
        public const string Content = "content";
        public const string ContentType = "contenttype";
        public const string DelayPublishUntil = "delaypublishuntil";
        public const string Description = "description";
        public const string DisplayName = "displayname";
        public const string DisplayOption = "displayoption";
        public const string DisplayOptions = "displayoptions";
        public const string Editor = "editor";
        public const string EditorSettings = "editorsettings";
        /// <summary>
        /// Single-word names such as "enum" and "type" are the same in both classes.
        /// </summary>
        public const string Enumeration = "enum";
        public const string Expired = "expired";
        public const string Format = "format";
        public const string Group = "group";
        public const string Id = "id";
        public const string Items = "items";
        public const string ImageDescriptor = "imagedescriptor";
        public const string Key = "key";
        public const string LastModified = "lastmodified";
        public const string LastModifiedBy = "lastmodifiedby";
        public const string Locale = "locale";
        public const string Localized = "localized";
        public const string Maximum = "maximum";
        public const string MaxItems = "maxitems";
        public const string MaxLength = "maxlength";
        public const string Minimum = "minimum";
        public const string MinItems = "minitems";
        public const string MinLength = "minlength";
        public const string Name = "name";
        public const string Owner = "owner";
        public const string Pattern = "pattern";
        public const string Published = "published";
        public const string RestrictedTypes = "restrictedtypes";
        public const string Required = "required";
        public const string RouteSegment = "routesegment";
        public const string SegmentationGroup = "segmentationgroup";
        public const string SortOrder = "sortorder";
        public const string Status = "status";
        public const string Type = "type";
        public const string Version = "version";
    }
}
