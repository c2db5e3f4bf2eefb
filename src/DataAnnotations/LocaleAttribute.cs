using System.ComponentModel.DataAnnotations;
using Dalnonix.Cms;

namespace Dalnonix.Cms.Preview1.Content.Models.DataAnnotations
{
    /// <summary>
    /// Valid locale IETF BCP-47 language tag name
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
    public sealed class LocaleAttribute : ValidationAttribute
    {
        /// <summary>Validates that the specified value is a valid locale name.</summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="validationContext">
        /// The <see cref="System.ComponentModel.DataAnnotations.ValidationContext" />
        /// instance that provides context about the validation operation, such as the object and member being validated.
        /// </param>
        /// <returns>
        /// An instance of the <see cref="System.ComponentModel.DataAnnotations.ValidationResult" /> class.
        /// </returns>
        protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
        {
            // A null value or a value that is not a string passes, so use Required to demand a
            // locale. Neutral cultures such as "en" are accepted alongside specific ones such as
            // "en-US".
            if (value is string locale)
            {
                if (!CultureInfoHelper.IsValidName(locale, mayBeInvariant: true))
                {
                    return new ValidationResult(
                        $"The provided locale '{locale}' is invalid. Locale must be a valid IETF BCP-47 language tag.",
                        validationContext.MemberNames());
                }
            }

            return ValidationResult.Success;
        }
    }
}
