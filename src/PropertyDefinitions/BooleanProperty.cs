using Dalnonix.Cms;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines a Boolean property value.
/// </summary>
[GenerateReadOnly]
public sealed partial class BooleanProperty : ContentTypeProperty, IBooleanProperty, IWritable
{
    /// <summary>
    /// Handles JSON deserialization for <see cref="BooleanProperty"/>.
    /// </summary>
    public BooleanProperty()
        : base(PropertyDataType.Boolean)
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public BooleanProperty(IBooleanProperty source) : base(source)
    {
        // The base constructor reads source first, so a null source fails there.
        ArgumentNullException.ThrowIfNull(source, nameof(source));
    }

    /// <summary>
    /// Creates an immutable copy of the instance.
    /// </summary>
    public IBooleanProperty AsReadOnly() => new ReadOnlyBooleanProperty(this);

    #region IWritable

    object IWritable.AsReadOnly() => AsReadOnly();

    #endregion

    /// <summary>
    /// A snapshot of the common property fields, since Boolean properties add no settings.
    /// </summary>
    private sealed class ReadOnlyBooleanProperty(IBooleanProperty source) : IBooleanProperty, IReadOnly
    {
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

        /// <summary>
        /// Returns a new writable copy of this snapshot.
        /// </summary>
        object IReadOnly.AsWritable() => BooleanPropertyExtensions.AsWritable(this);

        #endregion
    }
}
