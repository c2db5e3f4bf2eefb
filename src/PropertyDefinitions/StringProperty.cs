/*
 * Defines a string content-type property with length limits, a pattern and an optional set of
 * allowed strings on top of the common ContentTypeProperty settings. The copy constructor lets the
 * base copy the shared settings, then copies the string-specific ones and builds a separate
 * EnumerationSettings. AsReadOnly returns a private class that captures every value when it is
 * built, and that form becomes a new writable copy through StringPropertyExtensions.AsWritable.
 */
using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.Json;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// See <seealso cref="IStringProperty"/>.
/// </summary>
[GenerateReadOnly(SuppressCopyConstructor = true)]
public sealed class StringProperty : ContentTypeProperty, IStringProperty, IWritable
{
    /// <summary>
    /// The base is always given the String data type.
    /// </summary>
    public StringProperty()
        : base(PropertyDataType.String)
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public StringProperty(IStringProperty source) : base(source)
    {
        ArgumentNullException.ThrowIfNull(source, nameof(source));

        MinimumLength = source.MinimumLength;
        MaximumLength = source.MaximumLength;
        Pattern = source.Pattern;
        // Null stays null; otherwise the writable copy means editing this instance's allowed
        // strings leaves the source unchanged.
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
    /// Each read makes a fresh read-only snapshot, so callers see the allowed strings as they stood
    /// at that moment.
    /// </summary>
    IEnumerationSettings<string>? IStringProperty.Enumeration => Enumeration?.AsReadOnly();

    /// <summary>
    /// Creates an immutable copy of the instance.
    /// </summary>
    public IStringProperty AsReadOnly() => new ReadOnlyStringProperty(this);

    #region IWritable

    object IWritable.AsReadOnly() => AsReadOnly();

    #endregion

    private sealed class ReadOnlyStringProperty(IStringProperty source) : IStringProperty, IReadOnly
    {
        [JsonPropertyName("minLength")]
        public int? MinimumLength { get; } = source.MinimumLength;
        [JsonPropertyName("maxLength")]
        public int? MaximumLength { get; } = source.MaximumLength;
        public string? Pattern { get; } = source.Pattern;
        /// <summary>
        /// Names ReadOnlyInterfaceConverter for this interface-typed member, paired with the
        /// concrete EnumerationSettings&lt;string&gt; type.
        /// </summary>
        [JsonPropertyName("enum")]
        [JsonConverter(typeof(ReadOnlyInterfaceConverter<IEnumerationSettings<string>, EnumerationSettings<string>>))]
        public IEnumerationSettings<string>? Enumeration { get; } = source.Enumeration;
        /// <summary>
        /// The common members carry orders from -100 to -69, so they serialize before the unordered
        /// length, pattern and enum settings.
        /// </summary>
        [JsonPropertyOrder(-100)]
        public PropertyDataType Type { get; } = source.Type;
        [JsonPropertyOrder(-96)]
        public string? Format { get; } = source.Format;
        [JsonPropertyOrder(-94)]
        public string? DisplayName { get; } = source.DisplayName;
        [JsonPropertyOrder(-92)]
        public string? Description { get; } = source.Description;
        [JsonPropertyOrder(-90)]
        public bool Localized { get; } = source.Localized;
        [JsonPropertyOrder(-85)]
        public bool Required { get; } = source.Required;
        [JsonPropertyOrder(-80)]
        public string? Group { get; } = source.Group;
        [JsonPropertyOrder(-75)]
        public int SortOrder { get; } = source.SortOrder;
        [JsonPropertyOrder(-70)]
        public string? Editor { get; } = source.Editor;
        [JsonPropertyOrder(-69)]
        public IEditorSettingsDictionary? EditorSettings { get; } = source.EditorSettings;

        #region IReadOnly

        object IReadOnly.AsWritable() => StringPropertyExtensions.AsWritable(this);

        #endregion
    }
}
