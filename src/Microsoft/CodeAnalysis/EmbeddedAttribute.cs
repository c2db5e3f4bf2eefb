/*
 * Declares an internal sealed marker attribute that can go on any target and is excluded from code
 * coverage.
 */
namespace Microsoft.CodeAnalysis
{
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.AttributeUsage(global::System.AttributeTargets.All)]
    internal sealed class EmbeddedAttribute : global::System.Attribute { public EmbeddedAttribute() { } }
}
