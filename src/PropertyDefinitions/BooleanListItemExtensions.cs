/*
 * Turns an IBooleanListItem into a new writable BooleanListItem through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class BooleanListItemExtensions
{
    public static BooleanListItem AsWritable(this IBooleanListItem source) => new(source);
}
