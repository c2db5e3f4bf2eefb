/*
 * Turns an IBinaryListItem into a new writable BinaryListItem through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class BinaryListItemExtensions
{
    public static BinaryListItem AsWritable(this IBinaryListItem source) => new(source);
}
