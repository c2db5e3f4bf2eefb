using System.Collections;
using System.ComponentModel.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.DataAnnotations
{
    /// <summary>
    /// Specifies that a data field should validate the content key rules.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
    internal sealed class KeyListValidationAttribute : ValidationAttribute
    {
        /// <summary>
        /// Gets or inits the maximum allowed length of keys.
        /// </summary>
        public int MaximumKeyLength { get; init; }

        /// <summary>Validates a specified value with respect to the current validation attribute.</summary>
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
            // A null value or a value that is not a string sequence passes. The check stops at the
            // first key that breaks a rule.
            if (value is IEnumerable<string> enumerable)
            {
                foreach (var key in enumerable)
                {
                    if (string.IsNullOrWhiteSpace(key))
                    {
                        return new ValidationResult("List contains at least one empty key.", validationContext.MemberNames());
                    }

                    // MaximumKeyLength defaults to 0 when it is not initialised, which would
                    // reject every non-empty key. For example, with 50, a key of 51 characters
                    // fails.
                    if (key.Length > MaximumKeyLength)
                    {
                        return new ValidationResult($"Keys must be a string with a maximum length of '{MaximumKeyLength}'.", validationContext.MemberNames());
                    }
                }
            }

            return ValidationResult.Success;
        }
    }
}
