/*
 * Marks a class, once and not for subclasses, with an optional interface type and three flags,
 * which it only stores.
 */
using System;

namespace Dalnonix.Cms;

[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
internal sealed class GenerateReadOnlyAttribute : Attribute
{
    public Type? InterfaceType { get; set; }

    public bool SuppressCopyConstructor { get; set; }

    public bool GeneratedBaseClass { get; set; }

    public bool SuppressWritable { get; set; }
}
