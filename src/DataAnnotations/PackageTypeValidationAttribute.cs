using System.ComponentModel.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.DataAnnotations
{
    /// <summary>
    /// Provides validation for <see cref="PackageType"/> values at runtime.
    /// </summary>
    [AttributeUsage(AttributeTargets.Struct | AttributeTargets.Property)]
    public class PackageTypeValidationAttribute : ValidationAttribute
    {
        /// <summary>
        /// Represent extended functionality used for validation purpose of <see cref="PackageType"/> attribute.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="validationContext"></param>
        /// <returns></returns>
        protected override ValidationResult? IsValid(
            object? value,
            ValidationContext validationContext)
        {
            // Returning null is how ValidationAttribute signals success, so a missing value passes
            // here just as it does in the other attributes.
            if (value == null)
            {
                return null;
            }

            if (value is PackageType packageType)
            {
                // Validate Package Type
                if (!PackageType.IsDefined(packageType))
                {
                    return new ValidationResult(
                        $"The provided PackageType '{packageType}' is not supported.",
                        validationContext.MemberNames());
                }
            }

            return ValidationResult.Success;
        }
    }
}
