/*
 * A writable workspace model with validation attributes and a detached read-only snapshot. Key is
 * fixed at construction, and Source and DisplayName can be set freely. Created, CreatedBy and
 * LastModified can be given only during initialisation. LastModified can also be set later through
 * IWritableChangeTrackable, which shares the same backing field. AsReadOnly copies the current
 * values into a private immutable class, and AsWritable turns any IWorkspace back into a new
 * Workspace.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.Abstractions;
using Dalnonix.Cms.Preview1.Content.Models.Json;

// This file was auto-generated.
#nullable enable

namespace Dalnonix.Cms.Preview1.Content.Models
{
    [Dalnonix.Cms.GenerateReadOnly(SuppressCopyConstructor = true)]
    public class Workspace : IWorkspace, IChangeTrackable, IWritableChangeTrackable, Dalnonix.Cms.IWritable
    {
        /// <summary>
        /// Backing field shared by the public init-only LastModified and the settable explicit
        /// interface property.
        /// </summary>
        private System.DateTimeOffset _lastModified;

        /// <summary>
        /// Used by JSON deserialisation. Members not set here start as empty strings and
        /// DateTimeOffset.MinValue, and LastModified stays at its default unless it is set.
        /// </summary>
        [JsonConstructor]
        public Workspace(string key)
        {
            Key = key;
            Source = string.Empty;
            DisplayName = string.Empty;
            Created = System.DateTimeOffset.MinValue;
            CreatedBy = string.Empty;
        }

        public Workspace(IWorkspace source)
        {
            // A null source throws before any property is read.
            System.ArgumentNullException.ThrowIfNull(source);

            Key = source.Key;
            Source = source.Source;
            DisplayName = source.DisplayName;
            Created = source.Created;
            CreatedBy = source.CreatedBy;
            LastModified = source.LastModified;
        }

        /// <summary>
        /// Required with AllowEmptyStrings false rejects null, empty and whitespace-only keys.
        /// These attributes take effect only when validation runs.
        /// </summary>
        [Required(AllowEmptyStrings = false, ErrorMessage = "The workspace key is required.")]
        [MaxLength(255, ErrorMessage = "The workspace key must be a string with a maximum length of '255'.")]
        public string Key { get; }

        [MaxLength(255, ErrorMessage = "The workspace source must be a string with a maximum length of '255'.")]
        public string Source { get; set; }

        [Required(AllowEmptyStrings = false, ErrorMessage = "The workspace display name is required.")]
        [MaxLength(255, ErrorMessage = "The workspace display name must be a string with a maximum length of '255'.")]
        public string DisplayName { get; set; }

        public System.DateTimeOffset Created { get; init; }

        public string CreatedBy { get; init; }

        public System.DateTimeOffset LastModified
        {
            get => _lastModified;
            init => _lastModified = value;
        }

        #region IReadOnly Members

        /// <summary>
        /// Values are copied at construction, so later changes to the Workspace do not show in a
        /// snapshot.
        /// </summary>
        private sealed class ReadOnlyWorkspace : IWorkspace, IChangeTrackable, Dalnonix.Cms.IReadOnly
        {
            public ReadOnlyWorkspace(IWorkspace source)
            {
                Key = source.Key;
                Source = source.Source;
                DisplayName = source.DisplayName;
                Created = source.Created;
                CreatedBy = source.CreatedBy;
                LastModified = source.LastModified;
            }

            public string Key { get; }

            public string Source { get; }

            public string DisplayName { get; }

            public System.DateTimeOffset Created { get; }

            public string CreatedBy { get; }

            public System.DateTimeOffset LastModified { get; }

            object Dalnonix.Cms.IReadOnly.AsWritable()
            {
                // Returns a new Workspace copied from this snapshot and leaves the snapshot
                // unchanged.
                return WorkspaceExtensions.AsWritable(this);
            }
        }

        System.DateTimeOffset IWritableChangeTrackable.LastModified
        {
            get => _lastModified;
            set => _lastModified = value;
        }

        public IWorkspace AsReadOnly()
        {
            return new ReadOnlyWorkspace(this);
        }

        object Dalnonix.Cms.IWritable.AsReadOnly()
        {
            return AsReadOnly();
        }

        #endregion
    }

    public static class WorkspaceExtensions
    {
        public static Workspace AsWritable(this IWorkspace source)
        {
            return new Workspace(source);
        }
    }
}
