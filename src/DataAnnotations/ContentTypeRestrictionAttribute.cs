/*
 * Rejects a string collection holding null, "block" in any casing, or any key of
 * SystemComponentTypes.PublicComponents, listing each offending entry once in a single message;
 * values that are not IEnumerable<string?> pass.
 */
using System.ComponentModel.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
internal sealed class ContentTypeRestrictionAttribute : ValidationAttribute
{
    private const string Block = "block";

    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        if (value is IEnumerable<string?> contentTypes)
        {
            // Distinct compares case-sensitively, so ["a", null, "Block", "block"] lists 'null',
            // 'Block', 'block' when "a" is not a public component key.
            var invalidContentTypes = contentTypes
                .Where(a => a == null || SystemComponentTypes.PublicComponents.ContainsKey(a) || Block.Equals(a, StringComparison.OrdinalIgnoreCase))
                .Distinct().Select(x => x ?? "null").ToList();

            if (invalidContentTypes.Count > 0)
            {
                return new ValidationResult($"The {validationContext.DisplayName} field contains one or more invalid content types: '{string.Join("', '", invalidContentTypes)}'.",
                    validationContext.MemberNames());
            }
        }

        return ValidationResult.Success;
    }
}
