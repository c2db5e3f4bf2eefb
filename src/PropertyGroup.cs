using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Text.Json.Serialization;
using Dalnonix.Cms;

namespace Dalnonix.Cms.Preview1.Content.Models
{
    /// <summary>
    /// Represents a property group class.
    /// </summary>
    [DebuggerDisplay("{Key}")]
    [GenerateReadOnly(SuppressCopyConstructor = true)]
    public class PropertyGroup : IPropertyGroup, IWritable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyGroup"/> class.
        /// </summary>
        /// <param name="key">The key of the property group.</param>
        /// <remarks>
        /// Creates a new instance of the <see cref="PropertyGroup"/> class with the specified key.
        /// Sets the <see cref="DisplayName"/> property to an empty string and the <see cref="Source"/> property to an empty string.
        /// </remarks>
        [JsonConstructor]
        public PropertyGroup(string key)
        {
            // Key has no setter, so it is fixed here; it is not checked for null or length at this
            // point, and the Required and MaxLength rules apply only when validation runs.
            Key = key;
            // DisplayName and Source default to empty rather than null, so callers can read them
            // without null checks.
            DisplayName = string.Empty;
            Source = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyGroup"/> class from an existing instance and makes it writable.
        /// </summary>
        /// <param name="source">The source instance to create a writable copy from.</param>
        /// <exception cref="ArgumentNullException"><paramref name="source"/> is <c>null</c>.</exception>
        public PropertyGroup(IPropertyGroup source)
        {
            // Copies all four values, making the new group independent of the source; strings and
            // the int are copied by value semantics.
            ArgumentNullException.ThrowIfNull(source);
            Key = source.Key;
            DisplayName = source.DisplayName;
            Source = source.Source;
            SortOrder = source.SortOrder;
        }

        /// <summary>
        /// Gets the key of the property group.
        /// </summary>
        /// <value>
        /// The key of the property group.
        /// </value>
        [Required(AllowEmptyStrings = false, ErrorMessage = "The property group key is required.")]
        [MaxLength(100, ErrorMessage = "The property group key must be a string with a maximum length of '{1}' characters.")]
        public string Key { get; }

        /// <summary>
        /// Gets or sets the display name of the property group.
        /// </summary>
        /// <value>
        /// The display name of the property group.
        /// </value>
        /// <remarks>
        /// Defaults to empty if not set.
        /// </remarks>
        [MaxLength(100, ErrorMessage = "The property group display name must be a string with a maximum length of '{1}' characters.")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets the source of the property group.
        /// </summary>
        /// <value>
        /// The source of the property group.
        /// </value>
        /// <remarks>
        /// Defaults to empty if not set.
        /// </remarks>
        public string Source { get; init; }

        /// <summary>
        /// Gets or sets the sort order of the property group.
        /// </summary>
        /// <value>
        /// The sort order of the property group.
        /// </value>
        /// <remarks>
        /// Defaults to <c>0</c>.
        /// </remarks>
        public int SortOrder { get; set; }

        /// <summary>
        /// Returns a read-only representation of the property group.
        /// </summary>
        /// <returns>A read-only property group object.</returns>
        public IPropertyGroup AsReadOnly() => new ReadOnlyPropertyGroup(this);

        /// <summary>
        /// Lets code that only knows IWritable get the typed read-only form.
        /// </summary>
        object IWritable.AsReadOnly() => AsReadOnly();

        /// <summary>
        /// Represents a read-only version of a property group.
        /// </summary>
        [DebuggerDisplay("{Key}")]
        private sealed class ReadOnlyPropertyGroup : IPropertyGroup, IReadOnly
        {
            /// <summary>
            /// Represents a read-only instance of a property group.
            /// </summary>
            /// <param name="source">The source property group.</param>
            public ReadOnlyPropertyGroup(IPropertyGroup source)
            {
                // Values are copied at construction, so later changes to the writable group do not
                // appear in this snapshot.
                Key = source.Key;
                DisplayName = source.DisplayName;
                Source = source.Source;
                SortOrder = source.SortOrder;
            }

            /// <summary>
            /// Gets the unique key of the property group.
            /// </summary>
            /// <remarks>
            /// The key is a string value.
            /// </remarks>
            /// <value>
            /// The unique key of the property group.
            /// </value>
            public string Key { get; }

            /// <summary>
            /// Gets the display name of the property group.
            /// </summary>
            /// <value>
            /// The display name of the property group.
            /// </value>
            /// <remarks>
            /// The display name is a string value that represents the name of the property group as shown to users.
            /// </remarks>
            public string DisplayName { get; }

            /// <summary>
            /// Gets the source of the property group.
            /// </summary>
            /// <value>
            /// The source of the property group.
            /// </value>
            public string Source { get; }

            /// <summary>
            /// Gets the sort order of the property group.
            /// </summary>
            /// <remarks>
            /// The sort order is an integer value used for sorting the property groups.
            /// </remarks>
            /// <value>
            /// The sort order of the property group.
            /// </value>
            public int SortOrder { get; }

            /// <summary>
            /// Returns a new writable copy through the AsWritable method available on
            /// IPropertyGroup, not the group this snapshot came from.
            /// </summary>
            object IReadOnly.AsWritable() => this.AsWritable();
        }
    }
}
