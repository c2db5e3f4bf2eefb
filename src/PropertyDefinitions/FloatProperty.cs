using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;
using Dalnonix.Cms.Preview1.Content.Models.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines a property that stores a floating point number.
/// </summary>
[GenerateReadOnly(SuppressCopyConstructor = true)]
public sealed class FloatProperty
    : ContentTypeProperty, IFloatProperty, IWritable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="FloatProperty"/> class.
    /// </summary>
    public FloatProperty()
        : base(PropertyDataType.Float)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="FloatProperty"/> class
    /// by copying the values from another <see cref="IFloatProperty"/> instance.
    /// </summary>
    /// <param name="source">
    /// The source <see cref="IFloatProperty"/> instance
    /// from which values are copied into the current instance.
    /// </param>
    public FloatProperty(IFloatProperty source)
        : base(source)
    {
        // Base constructor has copied Type, text fields and editor settings.
        ArgumentNullException.ThrowIfNull(source, nameof(source));

        Minimum = source.Minimum;
        Maximum = source.Maximum;
        // Null source enumeration leaves this one null; otherwise a writable copy is made.
        Enumeration = source.Enumeration?.AsWritable();
    }

    #region IFloatProperty Members

    /// <inheritdoc/>
    public double? Minimum
    {
        get; set;
    }

    /// <inheritdoc/>
    [GreaterThan(nameof(Minimum))]
    public double? Maximum
    {
        get; set;
    }

    /// <summary>
    /// JSON name is enum on both the writable and read-only forms so the two round-trip alike.
    /// </summary>
    [JsonPropertyName("enum")]
    public EnumerationSettings<double> Enumeration
    {
        get;
        set;
    }

    /// <summary>
    /// Interface view wraps the writable settings; null when unset.
    /// </summary>
    IEnumerationSettings<double> IFloatProperty.Enumeration
        => Enumeration?.AsReadOnly();

    /// <summary>
    /// Converts the <see cref="FloatProperty"/> instance into
    /// a <see cref="IFloatProperty"/> instance.
    /// </summary>
    /// <returns>
    /// A <see cref="IFloatProperty"/> instance that is read-only.
    /// </returns>
    public IFloatProperty AsReadOnly()
    {
        return new ReadOnlyFloatProperty(this);
    }
    object IWritable.AsReadOnly() => AsReadOnly();

    #endregion

    /// <summary>
    /// Unlike its date counterpart, this view keeps the GreaterThan check on Maximum.
    /// </summary>
    private sealed class ReadOnlyFloatProperty : IFloatProperty, IReadOnly
    {
        public ReadOnlyFloatProperty(IFloatProperty source)
        {
            Minimum = source.Minimum;
            Maximum = source.Maximum;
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
            EditorSettings = source.EditorSettings;
        }

        /// <inheritdoc/>
        public double? Minimum
        {
            get;
        }

        /// <inheritdoc/>
        [GreaterThan(nameof(Minimum))]
        public double? Maximum
        {
            get;
        }

        [JsonPropertyName("enum")]
        [JsonConverter(typeof(ReadOnlyInterfaceConverter<IEnumerationSettings<double>, EnumerationSettings<double>>))]
        public IEnumerationSettings<double> Enumeration
        {
            get;
        }

        [JsonPropertyOrder(-100)]
        public PropertyDataType Type
        {
            get;
        }

        [JsonPropertyOrder(-96)]
        public string Format
        {
            get;
        }

        [JsonPropertyOrder(-94)]
        public string DisplayName
        {
            get;
        }

        [JsonPropertyOrder(-92)]
        public string Description
        {
            get;
        }

        [JsonPropertyOrder(-90)]
        public bool Localized
        {
            get;
        }

        [JsonPropertyOrder(-85)]
        public bool Required
        {
            get;
        }

        [JsonPropertyOrder(-80)]
        public string Group
        {
            get;
        }

        [JsonPropertyOrder(-75)]
        public int SortOrder
        {
            get;
        }

        [JsonPropertyOrder(-70)]
        public string Editor
        {
            get;
        }

        [JsonPropertyOrder(-69)]
        public IEditorSettingsDictionary EditorSettings
        {
            get;
        }

        object IReadOnly.AsWritable() => this.AsWritable();
    }
}
