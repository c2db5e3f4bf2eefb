/*
 * Turns an IGenericListItem into a new writable GenericListItem through its copy constructor.
 */
namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

public static class GenericListItemExtensions
{
    public static GenericListItem AsWritable(this IGenericListItem source) => new(source);
}
