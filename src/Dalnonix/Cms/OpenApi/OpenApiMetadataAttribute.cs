using System;

namespace Dalnonix.Cms.OpenApi;

/// <summary>
/// Marks how a property is described in the API's OpenAPI document.
/// </summary>
[AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
internal sealed class OpenApiMetadataAttribute : Attribute
{
    public bool ReadOnly { get; set; }
}
