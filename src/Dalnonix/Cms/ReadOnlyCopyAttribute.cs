/*
 * Marker with no members, allowed once per property and not inherited.
 */
using System;

namespace Dalnonix.Cms;

[AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
internal sealed class ReadOnlyCopyAttribute : Attribute
{
}
