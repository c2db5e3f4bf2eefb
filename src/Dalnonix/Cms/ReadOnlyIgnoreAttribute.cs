/*
 * Memberless marker for properties, at most once each, not inherited.
 */
using System;

namespace Dalnonix.Cms;

[AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
internal sealed class ReadOnlyIgnoreAttribute : Attribute
{
}
