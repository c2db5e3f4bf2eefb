/*
 * Defines a single-value integer property with optional Minimum and Maximum bounds and an optional
 * integer enumeration, built on ContentTypeProperty with the integer type. Editing happens on this
 * writable class. AsReadOnly copies the current values, including shared fields such as
 * DisplayName, Group, SortOrder and EditorSettings, into a private get-only snapshot, and the copy
 * constructor goes the other way. Enumeration settings cross between the two forms through
 * AsReadOnly and AsWritable, so each form holds the settings type that fits it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.Json;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// A property value to be hold a bounded integer.
/// </summary>
[GenerateReadOnly(SuppressCopyConstructor = true), SuppressMessage(
    "Usage",
    "TUSG003:GenerateReadOnlyAttribute may be used only on types without a declared copy or read-only constructor",
    Justification = "Copy constructor provided by generated type.")]
public sealed class IntegerProperty : ContentTypeProperty, IIntegerProperty, IWritable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="IntegerProperty"/> class.
    /// </summary>
    public IntegerProperty() : base(PropertyDataType.Integer)
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="source">The source.</param>
    /// <exception cref="System.ArgumentNullException">source</exception>
    public IntegerProperty(IIntegerProperty source) : base(source)
    {
        ArgumentNullException.ThrowIfNull(source, nameof(source));

        // Maximum carries GreaterThan(Minimum) for validation, but the copy assigns both values as
        // given and runs no comparison here.
        Minimum = source.Minimum;
        Maximum = source.Maximum;
        // Null stays null; otherwise the read-only settings from the source are made writable so
        // they fit the setter-backed Enumeration.
        Enumeration = source.Enumeration?.AsWritable();
    }

    /// <summary>
    /// Gets or sets the minimum integer value acceptable for the property.
    /// </summary>
    /// <value>The minimum.</value>
    public int? Minimum { get; set; }

    /// <summary>
    /// Gets or sets the maximum integer value acceptable for the property.
    /// </summary>
    /// <value>The maximum.</value>
    [GreaterThan(nameof(Minimum))]
    public int? Maximum { get; set; }

    /// <inheritdoc />
    [System.Text.Json.Serialization.JsonPropertyName("enum")]
    public EnumerationSettings<int>? Enumeration { get; set; }

    /// <summary>
    /// Interface callers get the settings through AsReadOnly on every read, so they receive the
    /// read-only form rather than the editable property; a null Enumeration gives null.
    /// </summary>
    IEnumerationSettings<int>? IIntegerProperty.Enumeration
    {
        get => Enumeration?.AsReadOnly();
    }

    /// <inheritdoc />
    public IIntegerProperty AsReadOnly() => new ReadOnlyIntegerProperty(this);

    /// <summary>
    /// Untyped form for callers that only hold an IWritable; it returns the same kind of snapshot
    /// as the typed AsReadOnly.
    /// </summary>
    object IWritable.AsReadOnly() => AsReadOnly();

    /// <summary>
    /// Snapshot created by AsReadOnly; Maximum keeps the GreaterThan(Minimum) attribute, so the
    /// read-only form carries the same validation rule as the writable one.
    /// </summary>
    private sealed class ReadOnlyIntegerProperty : IIntegerProperty, IReadOnly
    {
        public ReadOnlyIntegerProperty(IIntegerProperty source)
        {
            Minimum = source.Minimum;
            Maximum = source.Maximum;
            // Read through the IIntegerProperty getter, so from an IntegerProperty this is already
            // the AsReadOnly form of its settings.
            Enumeration = source.Enumeration;
            Type = source.Type;
            Format = source.Format;
            DisplayName = source.DisplayName;
            Description = source.Description;
            Localized = source.Localized;
            Required = source.Required;
            Group = source.Group;
            SortOrder = source.SortOrder;
            Editor = source.Editor;
            // Stored as the reference the source returns; value-typed and string members are fixed
            // at construction and do not follow later edits to the writable property.
            EditorSettings = source.EditorSettings;
        }

        /// <inheritdoc />
        public int? Minimum { get; }

        /// <inheritdoc />
        [GreaterThan(nameof(Minimum))]
        public int? Maximum { get; }

        /// <inheritdoc />
        [JsonPropertyName("enum")]
        [JsonConverter(typeof(ReadOnlyInterfaceConverter<IEnumerationSettings<int>, EnumerationSettings<int>>))]
        public IEnumerationSettings<int>? Enumeration { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-100)]
        public PropertyDataType Type { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-96)]
        public string? Format { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-94)]
        public string DisplayName { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-92)]
        public string? Description { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-90)]
        public bool Localized { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-85)]
        public bool Required { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-80)]
        public string? Group { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-75)]
        public int SortOrder { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-70)]
        public string? Editor { get; }

        /// <inheritdoc />
        [JsonPropertyOrder(-69)]
        public IEditorSettingsDictionary? EditorSettings { get; }

        /// <inheritdoc />
        object IReadOnly.AsWritable() => this.AsWritable();
    }
}
