/*
 * Validates the keys of a property dictionary. Only an IDictionary of string to
 * ContentTypeProperty is checked; any other value passes. Each key must be non-blank and at most
 * KeyMaxLength characters, and the first bad key ends validation with an error for the validated
 * member.
 */
using System.ComponentModel.DataAnnotations;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content.Models.DataAnnotations
{
    /// <summary>
    /// Ensures that all keys in a property dictionary follow validation rules:
    /// - Non-empty
    /// - Non-whitespace
    /// - Length <= 100
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
    internal sealed class PropertyKeyValidationAttribute : ValidationAttribute
    {
        /// <summary>
        /// Length limit counted in UTF-16 chars: a 100-char key passes, a 101-char key fails.
        /// </summary>
        private const int KeyMaxLength = 100;

        protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
        {
            // Null and values of any other type pass, so this attribute never makes a property
            // required.
            if (value is not IDictionary<string, ContentTypeProperty> dictionary)
            {
                return ValidationResult.Success;
            }

            // Stops at the first failing key, so a dictionary with several bad keys reports only
            // one of them.
            foreach (var key in dictionary.Keys)
            {
                if (string.IsNullOrWhiteSpace(key))
                {
                    return new ValidationResult(
                        $"A property key is required.",
                        validationContext.MemberNames());
                }

                if (key.Length > KeyMaxLength)
                {
                    return new ValidationResult(
                        $"The property key '{key}' exceeds the maximum length of {KeyMaxLength} characters.",
                        validationContext.MemberNames());
                }
            }

            return ValidationResult.Success;
        }
    }
}
