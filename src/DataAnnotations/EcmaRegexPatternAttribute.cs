/*
 * Accepts a non-empty string only when it parses as a .NET regular expression under ECMAScript
 * options, returning the parser's message as the error; null, empty and non-string values pass.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
internal class EcmaRegexPatternAttribute : ValidationAttribute
{
    /// <inheritdoc />
    protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
    {
        if (value is string pattern && pattern.Length > 0)
        {
            try
            {
                // Building the Regex is the whole test; the instance is discarded.
                _ = new Regex(pattern, RegexOptions.ECMAScript);
            }
            catch (RegexParseException e)
            {
                return new ValidationResult(e.Message, validationContext.MemberNames());
            }
        }

        return ValidationResult.Success;
    }
}
