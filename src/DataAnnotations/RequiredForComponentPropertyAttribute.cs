/*
 * Makes a field required only on a Component property or a Component list item. The value is
 * checked first, and the ObjectInstance from the validation context is then tested against
 * IContentTypeProperty and IListPropertyItem to pick the error.
 */
using System.ComponentModel.DataAnnotations;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content.Models.DataAnnotations
{
    /// <summary>
    /// Specifies that a data field as required for Component type properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal class RequiredForComponentPropertyAttribute : ValidationAttribute
    {
        /// <summary>
        /// The ObjectInstance is needed to read the owner's Type, so callers must supply a context.
        /// </summary>
        public override bool RequiresValidationContext => true;

        protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
        {
            // Only null or "" counts as missing; whitespace such as " " passes.
            if (value is null || value is string s && s.Length == 0)
            {
                if (validationContext.ObjectInstance is IContentTypeProperty property && property.Type == PropertyDataType.Component)
                {
                    return new ValidationResult($"The format field is required for properties of type '{PropertyDataType.Component}'.", validationContext.MemberNames());
                }

                // Reached only when the owner is not a Component property; the message then names
                // an Array property with Component items.
                if (validationContext.ObjectInstance is IListPropertyItem item && item.Type == PropertyDataType.Component)
                {
                    return new ValidationResult($"The item format field is required for '{PropertyDataType.Array}' properties with item type '{PropertyDataType.Component}'.", validationContext.MemberNames());
                }
            }

            return ValidationResult.Success;
        }
    }
}
