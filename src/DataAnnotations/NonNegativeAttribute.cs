using System.ComponentModel.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.DataAnnotations
{
    /// <summary>
    /// A boolean attribute that will be used to check if a value is not negative.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    internal class NonNegativeAttribute : ValidationAttribute
    {
        /// <summary>
        /// The {0} placeholder is filled with the validation context's display name.
        /// </summary>
        private static readonly string DefaultErrorMessage = "The value of {0} must be a non negative number.";

        /// <summary>
        /// Initializes a new instance of the <see cref="NonNegativeAttribute" /> class.
        /// </summary>
        public NonNegativeAttribute() : base(DefaultErrorMessage) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="NonNegativeAttribute" /> class.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        public NonNegativeAttribute(string errorMessage) : base(errorMessage) { }

        /// <summary>
        /// Validates the specified value with respect to the current validation attribute.
        /// </summary>
        /// <param name="value">The value to validate.</param>
        /// <param name="validationContext">The context information about the validation operation.</param>
        /// <returns>
        /// An instance of the <see cref="T:System.ComponentModel.DataAnnotations.ValidationResult"></see> class.
        /// </returns>
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Only int and double are checked. Other numeric types such as long or decimal, and
            // null, always pass.
            switch (value)
            {
                case int intValue when intValue < 0:
                    return new ValidationResult(this.FormatErrorMessage(validationContext.DisplayName), validationContext.MemberNames());
                // NaN compares false with 0, so a NaN double passes this check.
                case double doubleValue when doubleValue < 0:
                    return new ValidationResult(this.FormatErrorMessage(validationContext.DisplayName), validationContext.MemberNames());
                default:
                    return ValidationResult.Success;
            }
        }
    }
}
