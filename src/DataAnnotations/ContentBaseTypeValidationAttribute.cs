/*
 * Validates a ContentBaseType property or class: null passes only when AllowEmptyTypes is set, any
 * other value that is not a ContentBaseType throws NotSupportedException, and a value
 * ContentBaseType.IsDefined accepts passes at once. An undefined value passes only when
 * AllowUnknownTypes is set, it is no longer than MaxLength, and it is non-empty or AllowEmptyTypes
 * is set. Each failure uses ErrorMessage when one is assigned, else a built-in message naming the
 * display name.
 */
using System.ComponentModel.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
internal sealed class ContentBaseTypeValidationAttribute : ValidationAttribute
{
    public bool AllowEmptyTypes { get; set; }
    public bool AllowUnknownTypes { get; set; }

    public int MaxLength { get; set; } = 50; // Default max length

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        if (value == null)
        {
            return AllowEmptyTypes
                ? null
                : new ValidationResult(ErrorMessage ?? $"The field {validationContext.DisplayName} is required.", validationContext.MemberNames());
        }

        if (value is not ContentBaseType baseType)
        {
            throw new NotSupportedException($"The {nameof(ContentBaseTypeValidationAttribute)} is only supported on {nameof(ContentBaseType)} properties.");
        }

        if (!ContentBaseType.IsDefined(baseType))
        {
            if (!AllowUnknownTypes)
            {
                return new ValidationResult(ErrorMessage ?? $"The field {validationContext.DisplayName} has an unknown value.",
                    validationContext.MemberNames());
            }

            // Length is checked before emptiness, so with the default MaxLength of 50 an unknown
            // 51-character value fails on length.
            if (baseType.Length > MaxLength)
            {
                return new ValidationResult(ErrorMessage ?? $"The field {validationContext.DisplayName} has a value that exceeds the maximum allowed length of {MaxLength} characters.",
                    validationContext.MemberNames());
            }

            if (baseType.Length == 0 && !AllowEmptyTypes)
            {
                return new ValidationResult(ErrorMessage ?? $"The field {validationContext.DisplayName} is required.",
                    validationContext.MemberNames());
            }
        }
        return null;
    }
}
