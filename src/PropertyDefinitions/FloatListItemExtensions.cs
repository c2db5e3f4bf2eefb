namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Turns an IFloatListItem into a new writable FloatListItem through its copy constructor.
/// </summary>
public static class FloatListItemExtensions
{
    public static FloatListItem AsWritable(this IFloatListItem source) => new(source);
}
