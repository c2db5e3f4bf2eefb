using System.ComponentModel.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.DataAnnotations
{
    /// <summary>
    /// Specifies that a property of type <see cref="DateTimeOffset"/> needs to satisfy the date range limitation of SQL Server 2005.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
    internal sealed class SupportedDateAttribute : ValidationAttribute
    {
        /// <summary>
        /// The range starts at midnight on 1 January 1753 UTC.
        /// </summary>
        private static readonly DateTimeOffset SqlMinValue = new(1753, 1, 1, 0, 0, 0, TimeSpan.Zero);
        /// <summary>
        /// Ticks after 23:59:59 on the last day are outside the range because the bound has no
        /// fractional seconds.
        /// </summary>
        private static readonly DateTimeOffset SqlMaxValue = new(9999, 12, 31, 23, 59, 59, TimeSpan.Zero);
        /// <summary>
        /// The doubled braces keep {0} as a placeholder for FormatErrorMessage while the bounds are
        /// filled in now using the "u" universal sortable format.
        /// </summary>
        private static readonly string DefaultErrorMessage = $"The {{0}} date must have a value between {SqlMinValue:u} and {SqlMaxValue:u}.";

        /// <summary>
        /// Initializes a new instance of the <see cref="SupportedDateAttribute" /> class.
        /// </summary>
        public SupportedDateAttribute() : base(DefaultErrorMessage) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SupportedDateAttribute" /> class.
        /// </summary>
        /// <param name="errorMessage">The error message.</param>
        public SupportedDateAttribute(string errorMessage) : base(errorMessage) { }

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
            if (value is DateTimeOffset dto)
            {
                if (!IsInRange(dto))
                    return new ValidationResult(this.FormatErrorMessage(validationContext.DisplayName), validationContext.MemberNames());
            }

            return ValidationResult.Success;
        }

        private static bool IsInRange(DateTimeOffset value)
        {
            // Both bounds are inclusive. DateTimeOffset compares the UTC instants, so the offset
            // of the value does not affect the result.
            return value >= SqlMinValue && value <= SqlMaxValue;
        }
    }
}
