/*
 * Defines the settings of a string-typed list item: length limits, a pattern and an optional set
 * of allowed strings. The writable class copies from any IStringListItem, and AsReadOnly wraps it
 * in a private class that captures each value when it is built. That read-only form turns back
 * into a new writable copy through StringListItemExtensions.AsWritable.
 */
using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.Json;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// See <seealso cref="IStringListItem"/>.
/// </summary>
[GenerateReadOnly(SuppressCopyConstructor = true)]
public sealed class StringListItem : ListPropertyItem, IStringListItem, IWritable
{
    /// <summary>
    /// The base is always given the String data type.
    /// </summary>
    public StringListItem() : base(PropertyDataType.String)
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public StringListItem(IStringListItem source) : base(source)
    {
        ArgumentNullException.ThrowIfNull(source, nameof(source));

        MinimumLength = source.MinimumLength;
        MaximumLength = source.MaximumLength;
        Pattern = source.Pattern;
        // AsWritable makes a separate EnumerationSettings, so edits to this copy's allowed strings
        // never reach the source.
        Enumeration = source.Enumeration?.AsWritable();
    }

    /// <inheritdoc />
    [NonNegative]
    [JsonPropertyName("minLength")]
    public int? MinimumLength { get; set; }
    /// <inheritdoc />
    [NonNegative]
    [GreaterThan("MinimumLength")]
    [JsonPropertyName("maxLength")]
    public int? MaximumLength { get; set; }
    /// <inheritdoc />
    [EcmaRegexPattern]
    public string? Pattern { get; set; }

    /// <summary>
    /// The strings allowed in the property.
    /// </summary>
    [JsonPropertyName("enum")]
    public EnumerationSettings<string>? Enumeration { get; set; }

    /// <summary>
    /// The interface view builds a new read-only snapshot on each access, so a held value does not
    /// follow later changes.
    /// </summary>
    IEnumerationSettings<string>? IStringListItem.Enumeration => Enumeration?.AsReadOnly();

    /// <summary>
    /// Creates an immutable copy of the instance.
    /// </summary>
    public IStringListItem AsReadOnly() => new ReadOnlyStringListItem(this);

    #region IWritable

    object IWritable.AsReadOnly() => AsReadOnly();

    #endregion

    private sealed class ReadOnlyStringListItem(IStringListItem source) : IStringListItem, IReadOnly
    {
        /// <summary>
        /// These JSON names match the writable class so both forms serialize under the same keys.
        /// </summary>
        [JsonPropertyName("minLength")]
        public int? MinimumLength { get; } = source.MinimumLength;
        [JsonPropertyName("maxLength")]
        public int? MaximumLength { get; } = source.MaximumLength;
        public string? Pattern { get; } = source.Pattern;
        [JsonPropertyName("enum")]
        [JsonConverter(typeof(ReadOnlyInterfaceConverter<IEnumerationSettings<string>, EnumerationSettings<string>>))]
        public IEnumerationSettings<string>? Enumeration { get; } = source.Enumeration;
        /// <summary>
        /// Negative orders put Type at -100 and then Format at -96 ahead of the unordered string
        /// settings in the JSON.
        /// </summary>
        [JsonPropertyOrder(-100)]
        public PropertyDataType Type { get; } = source.Type;
        [JsonPropertyOrder(-96)]
        public string? Format { get; } = source.Format;

        #region IReadOnly

        object IReadOnly.AsWritable() => StringListItemExtensions.AsWritable(this);

        #endregion
    }
}
