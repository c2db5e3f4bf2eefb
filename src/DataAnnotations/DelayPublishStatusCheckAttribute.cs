/*
 * Checks a delay-publish timestamp against the Status of the ContentItem being validated, taken
 * from the context's ObjectInstance. A DateTimeOffset is allowed only when Status is Scheduled,
 * null is rejected only when Status is Scheduled, and any other value passes. Any object other
 * than a ContentItem throws NotSupportedException.
 */
using System.ComponentModel.DataAnnotations;
using System.Resources;

namespace Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
internal class DelayPublishStatusCheckAttribute : ValidationAttribute
{
    /// <inheritdoc />
    public override bool RequiresValidationContext => true;

    /// <inheritdoc />
    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        if (validationContext.ObjectInstance is ContentItem item)
        {
            switch (value)
            {
                // A boxed DateTimeOffset? holding a value matches here too, since a non-null
                // nullable boxes as its underlying DateTimeOffset.
                case DateTimeOffset:
                    {
                        if (item.Status != VersionStatus.Scheduled)
                        {
                            return new ValidationResult($"The delay publish timestamp must only be assigned when status is set to '{VersionStatus.Scheduled}'.",
                                validationContext.MemberNames());
                        }

                        break;
                    }
                // Null under any other status falls through to success.
                case null when item.Status == VersionStatus.Scheduled:
                    {
                        return new ValidationResult($"The delay publish timestamp must be assigned when status is set to '{VersionStatus.Scheduled}'.",
                            validationContext.MemberNames());
                    }
            }
        }
        else
        {
            throw new NotSupportedException($"The {nameof(DelayPublishStatusCheckAttribute)} can only be used with {nameof(ContentItem)} objects");
        }

        return ValidationResult.Success;
    }
}
