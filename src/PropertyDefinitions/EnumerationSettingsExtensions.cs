/*
 * Wraps the copy constructor, so the writable result owns a dictionary copied from the source's
 * Values rather than sharing it.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class EnumerationSettingsExtensions
{
    public static EnumerationSettings<TValue> AsWritable<TValue>(this IEnumerationSettings<TValue> source)
#pragma warning disable CA1033 // Interface methods should be callable by child types; only used for API docs
       where TValue : notnull
#pragma warning restore CA1033 // Interface methods should be callable by child types
        => new(source);
}
