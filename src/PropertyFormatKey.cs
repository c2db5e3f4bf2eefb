/*
 * String keys for property formats, plus lowercase forms in Lowered. Keep each Lowered entry equal
 * to the lowercase of its outer counterpart.
 */
namespace Dalnonix.Cms.Preview1.Content.Models
{
    internal static class PropertyFormatKey
    {
        public const string ShortString = "shortString";
        public const string Html = "html";
        public const string Json = "json";
        public const string SelectOne = "selectOne";
        public const string SelectMany = "selectMany";
        public const string Categorization = "categorization";

        /// <summary>
        /// Only the camelCase keys differ, for example "selectOne" and "selectone"; single-word
        /// keys are identical.
        /// </summary>
        internal static class Lowered
        {
            public const string ShortString = "shortstring";
            public const string Html = "html";
            public const string Json = "json";
            public const string SelectOne = "selectone";
            public const string SelectMany = "selectmany";
            public const string Categorization = "categorization";
        }
    }
}
