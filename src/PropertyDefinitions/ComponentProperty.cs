/*
 * Defines a property whose value is a component of one content type, named by the key in
 * ContentType, which data annotations require to be non-empty and at most 50 characters.
 * Validation through IValidatableObject also rejects Required and Localized on this property,
 * because those flags belong on the component type's own fields. AsReadOnly reads every value once
 * into a private nested snapshot class. ComponentPropertyExtensions.AsWritable turns that snapshot
 * back into a writable object.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;
using Dalnonix.Cms.OpenApi;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines a component value.
/// </summary>
[GenerateReadOnly(SuppressCopyConstructor = true)]
public sealed partial class ComponentProperty : ContentTypeProperty, IComponentProperty, IWritable, IValidatableObject
{
    /// <summary>
    /// Handles JSON deserialization for <see cref="ComponentProperty"/>.
    /// </summary>
    public ComponentProperty() : this("") { }

    /// <summary>
    /// Only null is rejected here; an empty key is accepted. The parameterless constructor passes
    /// "", so a new instance fails the Required check on ContentType when data annotations are
    /// validated, until a key is assigned.
    /// </summary>
    public ComponentProperty(string contentType) : base(PropertyDataType.Component)
    {
        ArgumentNullException.ThrowIfNull(contentType);

        ContentType = contentType;
    }

    /// <summary>
    /// base(source) runs before this body, so a null source reaches the base constructor before
    /// ThrowIfNull here is evaluated.
    /// </summary>
    public ComponentProperty(IComponentProperty source) : base(source)
    {
        ArgumentNullException.ThrowIfNull(source);

        ContentType = source.ContentType;
    }


    /// <summary>
    /// Content type key which is able to add to component type.
    /// </summary>
    [OpenApiMetadata(ReadOnly = false)]
    [JsonPropertyOrder(-99)]
    [Required(AllowEmptyStrings = false, ErrorMessage = "The content type key is required.")]
    [MaxLength(50, ErrorMessage = "The content type key must be a string with a maximum length of '50'.")]
    public string ContentType { get; init; }

    /// <summary>
    /// Results are yielded lazily, and both checks run independently. With Required = true and
    /// Localized = true, the caller gets two results, tied to the member names Required and
    /// Localized.
    /// </summary>
    IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
    {
        if (GetType() == typeof(ComponentProperty))
        {
            if (Required)
                yield return new($"The required field cannot be set on properties of type '{PropertyDataType.Component}'. Set individual fields on the component type as required instead.", new[] { nameof(Required) });

            if (Localized)
                yield return new($"The localized field cannot be set on properties of type '{PropertyDataType.Component}'. Set individual fields on the component type as localized instead.", new[] { nameof(Localized) });
        }
    }

    /// <summary>
    /// Creates an immutable copy of the instance.
    /// </summary>
    public IComponentProperty AsReadOnly() => new ReadOnlyComponentProperty(this);

    #region IWritable

    /// <summary>
    /// Lets code that holds only IWritable get the typed read-only snapshot, returned as object.
    /// </summary>
    object IWritable.AsReadOnly() => AsReadOnly();

    #endregion

    /// <summary>
    /// A snapshot of the component type key and the common property fields.
    /// </summary>
    private sealed class ReadOnlyComponentProperty(IComponentProperty source) : IComponentProperty, IReadOnly
    {
        /// <summary>
        /// JsonPropertyOrder values sort ascending. Serialized output therefore begins Type (-100),
        /// ContentType (-99), Format (-96), DisplayName (-94), which matches the order declared on
        /// the writable ContentType.
        /// </summary>
        [JsonPropertyOrder(-99)]
        public string? ContentType { get; } = source.ContentType;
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
        /// Converting back goes through the extension method, not a constructor of this class.
        /// </summary>
        object IReadOnly.AsWritable() => ComponentPropertyExtensions.AsWritable(this);

        #endregion
    }
}
