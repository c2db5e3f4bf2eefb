/*
 * A writable pairing of a content reference with a category string. AsReadOnly copies both values
 * into a private immutable class, and AsWritable builds a new WorkspaceItem from any
 * IWorkspaceItem.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.Abstractions;
using Dalnonix.Cms.Preview1.Content.Models.Json;

// This file was auto-generated.
#nullable enable

namespace Dalnonix.Cms.Preview1.Content.Models
{
    [Dalnonix.Cms.GenerateReadOnly]
    public class WorkspaceItem : IWorkspaceItem, Dalnonix.Cms.IWritable
    {
        [Required]
        [JsonConverter(typeof(ContentReferenceObjectConverter))]
        public ContentReference Reference { get; init; }

        public string Category { get; set; }

        [JsonConstructor]
        public WorkspaceItem(ContentReference reference, string category = "")
        {
            Reference = reference;
            // A null category becomes an empty string; the copy constructor below takes Category
            // as given.
            Category = category ?? "";
        }

        #region IReadOnly Members

        private sealed class ReadOnlyWorkspaceItem : IWorkspaceItem, Dalnonix.Cms.IReadOnly
        {
            public ReadOnlyWorkspaceItem(IWorkspaceItem source)
            {
                // A snapshot copy: later edits to Category on the writable item are not seen here.
                Reference = source.Reference;
                Category = source.Category;
            }

            [JsonConverter(typeof(ContentReferenceObjectConverter))]
            public ContentReference Reference { get; }

            public string Category { get; }

            object Dalnonix.Cms.IReadOnly.AsWritable()
            {
                return WorkspaceItemExtensions.AsWritable(this);
            }
        }

        public IWorkspaceItem AsReadOnly()
        {
            return new ReadOnlyWorkspaceItem(this);
        }

        object Dalnonix.Cms.IWritable.AsReadOnly()
        {
            return AsReadOnly();
        }

        #endregion

        public WorkspaceItem(IWorkspaceItem source)
        {
            System.ArgumentNullException.ThrowIfNull(source);

            Reference = source.Reference;
            Category = source.Category;
        }
    }
    public static class WorkspaceItemExtensions
    {
        public static WorkspaceItem AsWritable(this IWorkspaceItem source)
        {
            return new WorkspaceItem(source);
        }
    }
}
