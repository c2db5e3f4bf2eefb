using System;
using System.Linq;
using Dalnonix.Cms;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models
{
    /// <summary>
    /// Writable manifest; AsReadOnly returns a snapshot whose collections are built when it is
    /// created, so later edits to this instance do not show through it.
    /// </summary>
    [GenerateReadOnly(SuppressCopyConstructor = true)]
    public class Manifest : IManifest, IWritable
    {
        /// <summary>
        /// Represents a collection that holds the property groups for a manifest.
        /// </summary>
        private List<PropertyGroup> _propertyGroups;

        /// <summary>
        /// Represents a list of ContentType objects.
        /// </summary>
        private List<ContentType> _contentTypes;

        /// <summary>
        /// Initializes a new, empty instance of the Manifest class.
        /// </summary>
        [JsonConstructor]
        public Manifest()
        {
            _contentTypes = new List<ContentType>();
            _propertyGroups = new List<PropertyGroup>();
        }

        /// <summary>
        /// Initializes a new instance of the Manifest class as a writable copy of an existing manifest.
        /// </summary>
        public Manifest(IManifest source)
        {
            // Both collections are rebuilt item by item through AsWritable, so the new manifest
            // owns its own writable groups and types rather than sharing the source's objects.
            ArgumentNullException.ThrowIfNull(source);
            _contentTypes = source.ContentTypes.Select(x => x.AsWritable()).ToList();
            _propertyGroups = source.PropertyGroups.Select(x => x.AsWritable()).ToList();
            LastModified = source.LastModified;
        }

        /// <summary>
        /// Gets or sets the collection of property groups.
        /// </summary>
        /// <value>
        /// The collection of property groups.
        /// </value>
        /// <exception cref="ArgumentNullException">Thrown if the value is null.</exception>
        public IList<PropertyGroup> PropertyGroups
        {
            get => _propertyGroups;
            // The incoming list is copied, so later changes to the caller's list do not reach the
            // manifest; null is rejected so the getters never return null.
            init => _propertyGroups = value?.ToList() ?? throw new ArgumentNullException(nameof(value));
        }

        /// <summary>
        /// Gets or sets the collection of content types.
        /// </summary>
        /// <value>The collection of content types.</value>
        /// <exception cref="ArgumentNullException">Thrown when value is null.</exception>
        public IList<ContentType> ContentTypes
        {
            get => _contentTypes;
            // Copies the caller's list for the same reason as PropertyGroups and rejects null,
            // keeping the backing list non-null for the interface projections.
            init => _contentTypes = value?.ToList() ?? throw new ArgumentNullException(nameof(value));
        }

        /// <summary>
        /// Gets or initializes the date and time when the manifest was last modified.
        /// </summary>
        /// <remarks>
        /// The date and time is of type <see cref="DateTimeOffset"/>, which represents a date and time with an associated time zone offset.
        /// </remarks>
        /// <value>
        /// The date and time when the manifest was last modified.
        /// </value>
        public DateTimeOffset LastModified { get; init; }

        /// <summary>
        /// Each read builds a new list of read-only wrappers, so the result is a snapshot and every
        /// access allocates; cache it when iterating often.
        /// </summary>
        IReadOnlyCollection<IPropertyGroup> IManifest.PropertyGroups => _propertyGroups.Select(x => x.AsReadOnly()).ToList().AsReadOnly();

        IReadOnlyCollection<IContentType> IManifest.ContentTypes => _contentTypes.Select(x => x.AsReadOnly()).ToList().AsReadOnly();

        /// <summary>
        /// Returns a read-only representation of the manifest
        /// </summary>
        /// <returns>A read-only manifest object</returns>
        public IManifest AsReadOnly() => new ReadOnlyManifest(this);

        /// <summary>
        /// Lets code that only knows IWritable get the typed read-only form without a cast.
        /// </summary>
        object IWritable.AsReadOnly() => AsReadOnly();

        /// <summary>
        /// Represents a read-only version of a manifest.
        /// </summary>
        private sealed class ReadOnlyManifest : IManifest, IReadOnly
        {
            /// <summary>
            /// Creates a read-only instance of a manifest.
            /// </summary>
            /// <param name="source">The source manifest.</param>
            public ReadOnlyManifest(IManifest source)
            {
                // These reads go through IManifest, so the collections are snapshots of read-only
                // wrappers taken at construction.
                PropertyGroups = source.PropertyGroups;
                ContentTypes = source.ContentTypes;
                LastModified = source.LastModified;
            }

            /// <summary>
            /// Gets the read-only collection of property groups in the manifest.
            /// </summary>
            /// <value>
            /// A read-only collection of property groups.
            /// </value>
            public IReadOnlyCollection<IPropertyGroup> PropertyGroups { get; }

            /// <summary>
            /// Gets the read-only collection of content types in the manifest.
            /// </summary>
            /// <value>
            /// The read-only collection of content types in the manifest.
            /// </value>
            public IReadOnlyCollection<IContentType> ContentTypes { get; }

            /// <summary>
            /// Gets the date and time the manifest was last modified.
            /// </summary>
            /// <remarks>
            /// The date and time is of type <see cref="DateTimeOffset"/>, which represents a date and time with an associated time zone offset.
            /// </remarks>
            /// <value>
            /// The date and time the manifest was last modified.
            /// </value>
            public DateTimeOffset LastModified { get; }

            /// <summary>
            /// Goes back to a writable form through the AsWritable method available on IManifest,
            /// producing a separate copy rather than the original instance.
            /// </summary>
            object IReadOnly.AsWritable() => this.AsWritable();
        }
    }
}
