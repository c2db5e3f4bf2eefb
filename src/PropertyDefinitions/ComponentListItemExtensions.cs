/*
 * Turns an IComponentListItem into a new writable ComponentListItem through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class ComponentListItemExtensions
{
    public static ComponentListItem AsWritable(this IComponentListItem source) => new(source);
}
