/*
 * Rejects a key list that mixes the "*" wildcard with other entries. Null passes, a
 * non-string-list value throws, and otherwise the list is checked for the wildcard and its count.
 */
using System.Collections;
using System.ComponentModel.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models.DataAnnotations
{
    /// <summary>
    /// It is allowed to have single wild card.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false)]
    internal sealed class SingleWildcardAttribute : ValidationAttribute
    {
        private const string WildcardSymbol = "*";

        /// <summary>
        /// The message passed to the base becomes the error text when IsValid returns false.
        /// </summary>
        public SingleWildcardAttribute() : base("Wildcard key cannot be combined with other keys")
        {
        }

        /// <summary>
        /// Validate if an object is valid.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool IsValid(object? value)
        {
            if (value == null)
                return true;

            // A plain string is IEnumerable<char>, not IEnumerable<string>, so it throws here.
            if (value is not IEnumerable<string> enumerableValue)
                throw new NotSupportedException($"The {nameof(SingleWildcardAttribute)} is only supported on IEnumerable properties.");

            // ["*"] passes, ["a","b"] passes, ["*","a"] fails, and ["*","*"] also fails because
            // Count is 2.
            return !(enumerableValue.Contains(WildcardSymbol) && enumerableValue.Count() > 1);
        }
    }
}
