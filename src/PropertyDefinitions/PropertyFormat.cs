/*
 * Describes one format a list property can offer: a fixed Key and DataType plus an editable
 * display name, editor and deleted flag. The writable class is created from a key and a data type,
 * including during JSON deserialization. AsReadOnly freezes its values into a private snapshot
 * that also defines equality and hashing. The copy constructor turns any IPropertyFormat back into
 * a writable instance.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Represents a single format supported by a list property.
/// </summary>
[GenerateReadOnly(SuppressCopyConstructor = true)]
[DebuggerDisplay("{Name,nq} ({DataType})")]
public class PropertyFormat : IPropertyFormat, IWritable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="PropertyFormat"/> class.
    /// </summary>
    /// <param name="key">The key.</param>
    /// <param name="dataType">Type of the data.</param>
    [System.Text.Json.Serialization.JsonConstructor]
    public PropertyFormat(string key, PropertyDataType dataType)
    {
        // Key and DataType are get-only, so this constructor is the only place they are set;
        // System.Text.Json binds them from the constructor parameters and fills the other
        // properties through their setters.
        Key = key;
        DataType = dataType;
        // DisplayName starts empty rather than null to keep its non-nullable contract; Editor
        // stays null and IsDeleted stays false.
        DisplayName = string.Empty;
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="source">The source.</param>
    /// <exception cref="System.ArgumentNullException">source</exception>
    public PropertyFormat(IPropertyFormat source)
    {
        // Checked before any member of source is read, so a null source throws
        // ArgumentNullException instead of NullReferenceException.
        ArgumentNullException.ThrowIfNull(source, nameof(source));

        Key = source.Key;
        DataType = source.DataType;
        DisplayName = source.DisplayName;
        Editor = source.Editor;
        IsDeleted = source.IsDeleted;
    }

    /// <inheritdoc />
    [MaxLength(50)]
    public string Key { get; }

    /// <inheritdoc />
    public PropertyDataType DataType { get; }

    /// <inheritdoc />
    public string DisplayName { get; set; }

    /// <inheritdoc />
    public string? Editor { get; set; }

    /// <inheritdoc />
    [JsonPropertyName("deleted")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
    public bool IsDeleted { get; set; }

    /// <inheritdoc />
    public IPropertyFormat AsReadOnly() => new ReadOnlyPropertyFormat(this);

    object IWritable.AsReadOnly() => AsReadOnly();

    /// <summary>
    /// Snapshot returned by AsReadOnly. Two formats are equal when Key matches ignoring case,
    /// DataType matches under its own case-insensitive rule and DisplayName matches exactly; Editor
    /// and IsDeleted are ignored. For example, ("Color", integer, "Hue") equals ("color", integer,
    /// "Hue") but not ("color", integer, "hue").
    /// </summary>
    [DebuggerDisplay("{Name,nq} ({DataType})")]
    private sealed class ReadOnlyPropertyFormat : IEquatable<ReadOnlyPropertyFormat>, IEquatable<IPropertyFormat>, IPropertyFormat, IReadOnly
    {
        public ReadOnlyPropertyFormat(IPropertyFormat source)
        {
            Key = source.Key;
            DataType = source.DataType;
            DisplayName = source.DisplayName;
            Editor = source.Editor;
            IsDeleted = source.IsDeleted;
        }

        /// <inheritdoc />
        public string Key { get; }

        /// <inheritdoc />
        /// <value>The data type.</value>
        public PropertyDataType DataType { get; }

        /// <inheritdoc />
        public string DisplayName { get; }

        /// <inheritdoc />
        public string? Editor { get; }

        /// <inheritdoc />
        [JsonPropertyName("deleted")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingDefault)]
        public bool IsDeleted { get; }

        /// <inheritdoc />
        public bool Equals(IPropertyFormat? other) => other != null &&
                                                      StringComparer.OrdinalIgnoreCase.Equals(Key, other.Key) &&
                                                      DataType.Equals(other.DataType) &&
                                                      StringComparer.Ordinal.Equals(DisplayName, other.DisplayName);

        /// <inheritdoc />
        public bool Equals(ReadOnlyPropertyFormat? other) => Equals((IPropertyFormat?)other);

        /// <inheritdoc />
        public override bool Equals(object? obj) => Equals(obj as IPropertyFormat);

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashes the same three fields with the same comparers as Equals, so instances that
            // compare equal get the same hash; DataType contributes its own hash, which also
            // ignores case.
            var hash = default(HashCode);
            hash.Add(Key, StringComparer.OrdinalIgnoreCase);
            hash.Add(DataType);
            hash.Add(DisplayName, StringComparer.Ordinal);
            return hash.ToHashCode();
        }

        /// <inheritdoc />
        object IReadOnly.AsWritable() => this.AsWritable();
    }
}
