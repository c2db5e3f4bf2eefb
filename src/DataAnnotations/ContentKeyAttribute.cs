using System.ComponentModel.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

/// <summary>
/// Specifies that a field must have a valid content key.
/// </summary>
/// <remarks>
/// The current version of the CMS SDK only supports keys formatted as GUIDs.
/// </remarks>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
public sealed class ContentKeyAttribute : ValidationAttribute
{
    /// <inheritdoc />
    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        // Null, empty and whitespace keys pass, so a required check must be added separately;
        // non-string values always pass.
        if (value is string key &&
            !string.IsNullOrWhiteSpace(key) &&
            !ContentKey.IsValid(key))
        {
            return new ValidationResult($"The provided content key '{key}' is invalid. The current version only supports keys formatted as a GUID (UUID).", validationContext.MemberNames());
        }

        return ValidationResult.Success;
    }
}
