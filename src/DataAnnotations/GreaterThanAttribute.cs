using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Dalnonix.Cms.Preview1.Content.Models.DataAnnotations
{
    /// <summary>
    /// A boolean attribute that will be used to check if a property is greater than a specified property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    internal class GreaterThanAttribute : ValidationAttribute
    {
        /// <summary>
        /// The first placeholder receives the validated member's display name and the second
        /// receives the other property's display name, or its raw name when it has no display name.
        /// </summary>
        private const string DefaultErrorMessage = "The {0} field must be greater than the {1} field.";

        /// <summary>
        /// Initializes a new instance of the <see cref="GreaterThanAttribute" /> class.
        /// </summary>
        /// <param name="otherProperty">The other property.</param>
        public GreaterThanAttribute(string otherProperty) : base(DefaultErrorMessage)
        {
            // The name is resolved by reflection at validation time, so a misspelled name fails
            // only when validation runs and not when the attribute is applied.
            this.OtherProperty = otherProperty ?? throw new ArgumentNullException(nameof(otherProperty));
        }

        /// <summary>
        /// Gets a value that indicates whether the attribute requires validation context.
        /// </summary>
        /// <value><c>true</c> if the attribute requires validation context; otherwise, <c>false</c>.</value>
        public override bool RequiresValidationContext => true;

        /// <summary>
        /// Gets the other property name that will be used during validation.
        /// </summary>
        /// <value>The other property name.</value>
        public string OtherProperty { get; }

        /// <summary>
        /// This is filled lazily on the first comparison and then kept for the lifetime of the
        /// attribute instance, so the lookup runs only once.
        /// </summary>
        private string OtherPropertyDisplayName { get; set; }

        /// <summary>
        /// Formats the error message.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public override string FormatErrorMessage(string name)
        {
            return string.Format(CultureInfo.CurrentCulture, this.ErrorMessageString,
                name, this.OtherPropertyDisplayName ?? this.OtherProperty);
        }

        /// <summary>
        /// Validates the specified value with respect to the current validation attribute.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="validationContext">The context information about the validation operation.</param>
        /// <returns>
        /// An instance of the <see cref="T:System.ComponentModel.DataAnnotations.ValidationResult"></see> class.
        /// </returns>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // A missing property is a configuration error rather than invalid data, so it throws
            // instead of returning a validation result.
            var otherPropertyInfo = validationContext.ObjectType.GetRuntimeProperty(this.OtherProperty)
                ?? throw new NotSupportedException($"The {nameof(GreaterThanAttribute)} was unable to find property '{this.OtherProperty}' on object '{validationContext.ObjectType.FullName}'.");

            if (otherPropertyInfo.GetIndexParameters().Length > 0)
                throw new NotSupportedException($"The {nameof(GreaterThanAttribute)} does not support indexer properties.");

            var otherValue = otherPropertyInfo.GetValue(validationContext.ObjectInstance, null);

            // A null on either side counts as success, so pair this attribute with Required when a
            // value must be present.
            if (value is null || otherValue is null)
            {
                return ValidationResult.Success;
            }

            // The runtime types must match exactly, so comparing an int with a double throws even
            // though the two values could be compared.
            if (value.GetType() != otherValue.GetType())
                throw new NotSupportedException($"The {nameof(GreaterThanAttribute)} only supports properties of the same type.");

            // This must run before any FormatErrorMessage call so that the message can prefer the
            // other property's display name.
            this.OtherPropertyDisplayName ??= GetDisplayNameForProperty(otherPropertyInfo);

            switch (value)
            {
                case DateTimeOffset dtoThis when otherValue is DateTimeOffset dtoOther:
                    return dtoThis > dtoOther ?
                        ValidationResult.Success :
                        new ValidationResult(this.FormatErrorMessage(validationContext.DisplayName), validationContext.MemberNames());
                case int intThis when otherValue is int intOther:
                    return intThis > intOther ?
                        ValidationResult.Success :
                        new ValidationResult(this.FormatErrorMessage(validationContext.DisplayName), validationContext.MemberNames());
                case double doubleThis when otherValue is double doubleOther:
                    return doubleThis > doubleOther ?
                        ValidationResult.Success :
                        new ValidationResult(this.FormatErrorMessage(validationContext.DisplayName), validationContext.MemberNames());
                // Only DateTimeOffset, int and double are compared, so any other type throws.
                default:
                    throw new NotSupportedException($"The {nameof(GreaterThanAttribute)} does not current supports properties of this type.");
            }
        }

        /// <summary>
        /// This returns the name from the first DisplayAttribute found, or null when the property
        /// has none, in which case the message falls back to OtherProperty.
        /// </summary>
        private static string GetDisplayNameForProperty(PropertyInfo property)
        {
            IEnumerable<string> displayNames = from d in property.GetCustomAttributes<DisplayAttribute>(inherit: true)
                                               select d.GetName();

            return displayNames.FirstOrDefault();
        }
    }
}
