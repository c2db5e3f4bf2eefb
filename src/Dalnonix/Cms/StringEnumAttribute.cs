/*
 * Marks a struct once, not inherited, with two converter-generation flags it only stores.
 */
using System;

namespace Dalnonix.Cms;

[AttributeUsage(AttributeTargets.Struct, Inherited = false, AllowMultiple = false)]
internal sealed class StringEnumAttribute : Attribute
{
    public bool GenerateJsonConverter { get; set; }

    public bool GenerateTypeConverter { get; set; }
}
