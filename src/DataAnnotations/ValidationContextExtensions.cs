using System.ComponentModel.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.DataAnnotations
{
    internal static class ValidationContextExtensions
    {
        /// <summary>
        /// Gets the member name of the validation context as a list, or null when no member name is set.
        /// </summary>
        /// <param name="validationContext"></param>
        /// <returns></returns>
        public static IEnumerable<string>? MemberNames(this ValidationContext validationContext)
        {
            // A null member name gives a null list, which ValidationResult accepts as no
            // associated members.
            return validationContext.MemberName == null ? null : new[] { validationContext.MemberName };
        }
    }
}
