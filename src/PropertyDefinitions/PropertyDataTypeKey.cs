/*
 * Holds the string keys for each property data type, once in camel case and once fully lowercased
 * in the nested Lowered class. Both sets have eleven constants that pair up by name.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Identifier that specifies how the property data are stored internally in the data layer.
/// </summary>
internal static class PropertyDataTypeKey
{
    public const string String = "string";
    public const string Url = "url";
    public const string Boolean = "boolean";
    public const string Integer = "integer";
    public const string Float = "float";
    public const string DateTime = "dateTime";
    public const string ContentReference = "contentReference";
    public const string Content = "content";
    public const string Binary = "binary";
    public const string Array = "array";
    public const string Component = "component";

    /// <summary>
    /// Each value is the outer constant lowercased. Only DateTime ("datetime") and ContentReference
    /// ("contentreference") actually differ, so lowercased text matches these but not the outer
    /// DateTime and ContentReference keys.
    /// </summary>
    internal static class Lowered
    {
        public const string String = "string";
        public const string Url = "url";
        public const string Boolean = "boolean";
        public const string Integer = "integer";
        public const string Float = "float";
        public const string DateTime = "datetime";
        public const string ContentReference = "contentreference";
        public const string Content = "content";
        public const string Binary = "binary";
        public const string Array = "array";
        public const string Component = "component";
    }
}
