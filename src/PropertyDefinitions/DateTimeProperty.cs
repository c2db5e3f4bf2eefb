using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines a property that stores a date or date with time.
/// </summary>
[GenerateReadOnly]
public sealed class DateTimeProperty
    : ContentTypeProperty, IDateTimeProperty, IWritable
{
    /// <summary>
    /// Initializes a new instance of the <see cref="DateTimeProperty"/> class.
    /// </summary>
    public DateTimeProperty()
        : base(PropertyDataType.DateTime)
    {
    }

    /// <inheritdoc/>
    [SupportedDate]
    public DateTimeOffset? Minimum
    {
        get; set;
    }

    /// <inheritdoc/>
    [SupportedDate]
    [GreaterThan(nameof(Minimum))]
    public DateTimeOffset? Maximum
    {
        get; set;
    }

    /// <summary>
    /// Converts the <see cref="DateTimeProperty"/> instance into
    /// a <see cref="IDateTimeProperty"/> instance.
    /// </summary>
    /// <returns>
    /// A <see cref="IDateTimeProperty"/> instance that is read-only.
    /// </returns>
    public IDateTimeProperty AsReadOnly()
    {
        return new ReadOnlyDateTimeProperty(this);
    }

    object IWritable.AsReadOnly() => AsReadOnly();

    /// <summary>
    /// Initializes a new instance of the <see cref="DateTimeProperty"/> class
    /// by copying the values from another <see cref="IDateTimeProperty"/> instance.
    /// </summary>
    /// <param name="source">
    /// The source <see cref="IDateTimeProperty"/> instance
    /// from which values are copied into the current instance.
    /// </param>
    public DateTimeProperty(IDateTimeProperty source)
        : base(source)
    {
        // Base constructor already copied the shared fields; only the date bounds remain.
        ArgumentNullException.ThrowIfNull(source, nameof(source));

        Minimum = source.Minimum;
        Maximum = source.Maximum;
    }

    /// <summary>
    /// Unlike the writable type, this view carries no validation attributes, so validating it does
    /// not check the bounds.
    /// </summary>
    private sealed class ReadOnlyDateTimeProperty
        : IDateTimeProperty, IReadOnly
    {
        public ReadOnlyDateTimeProperty(IDateTimeProperty source)
        {
            Minimum = source.Minimum;
            Maximum = source.Maximum;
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

        /// <summary>
        /// Bounds carry no order attribute and so serialize after the ordered base fields.
        /// </summary>
        public DateTimeOffset? Minimum
        {
            get;
        }

        public DateTimeOffset? Maximum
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

        /// <summary>
        /// Required at -85 after Localized at -90, the reverse of the writable base class.
        /// </summary>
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
