/*
 * Validates a PropertyDataType value according to where it sits. The ObjectInstance decides
 * whether the owner is a list item, which changes both the messages and the rules. The value must
 * not be the default, must be a defined data type, and on a list item must not be Array.
 */
using System.ComponentModel.DataAnnotations;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content.Models.DataAnnotations
{
    /// <summary>
    /// Property data type validation attribute with context.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal class SupportedPropertyDataTypeAttribute : ValidationAttribute
    {
        /// <summary>
        /// Validate if an object is valid.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="validationContext"></param>
        /// <returns></returns>
        protected override ValidationResult? IsValid(
            object value,
            ValidationContext validationContext)
        {
            // Null passes; requiredness is left to other attributes.
            if (value is null)
            {
                return ValidationResult.Success;
            }

            if (value is PropertyDataType propertyDataType)
            {
                // List items get their own messages and cannot themselves be arrays.
                var isItem = validationContext.ObjectInstance is IListPropertyItem;

                // The default value counts as unset, so it is reported as missing rather than as
                // unknown.
                if (propertyDataType == default(PropertyDataType))
                {
                    if (isItem)
                    {
                        return new ValidationResult(
                            $"The item data type is required for properties with data type '{PropertyDataType.Array}'.",
                            validationContext.MemberNames());
                    }
                    else
                    {
                        return new ValidationResult(
                            $"The property data type is required.",
                            validationContext.MemberNames());
                    }
                }

                // Catches values outside the defined set, for example ones created by a cast or
                // read from JSON.
                if (!PropertyDataType.IsDefined(propertyDataType))
                {
                    return new ValidationResult(
                        $"The type '{propertyDataType}' does not match any known property data type.",
                        validationContext.MemberNames());
                }

                // Array is rejected only for items, so Array stays valid on a top-level property.
                if (isItem && propertyDataType == PropertyDataType.Array)
                {
                    return new ValidationResult(
                        $"The type '{propertyDataType}' is not supported as item data type.",
                        validationContext.MemberNames());
                }
            }

            // Values of any other type pass unchanged.
            return ValidationResult.Success;
        }
    }
}
