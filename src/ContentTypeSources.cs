namespace Dalnonix.Cms.Preview1.Content.Models
{
    /// <summary>
    /// <para>
    /// Well known content type sources that exists as lookup keys to indicating
    /// invariant sets of content and values.
    /// </para>
    /// <para>
    /// System defaults with values of:
    /// <list type="bullet">
    /// <item>
    /// <term><see cref="Default"/></term>
    /// <description>Default content type to use when none is specified.</description>
    /// </item>
    /// <item>
    /// <term><see cref="All"/></term>
    /// <description>Selects all well known content type sources.</description>
    /// </item>
    /// </list>
    /// </para>
    /// <para>
    /// Well known source category:
    /// <list type="bullet">
    /// <item>
    /// <term><see cref="System"/></term>
    /// <description>Source category for system defined content types.</description>
    /// </item>
    /// <item>
    /// <term><see cref="ServerModel"/></term>
    /// <description>Source category for server defined and deployed content types that correspond to code-first models.</description>
    /// </item>
    /// </list>
    /// </para>
    /// </summary>
    public static class ContentTypeSources
    {
        // system defaults
        public const string Default = "DEFAULT";
        /// <summary>
        /// "*" selects every source, unlike Default, which means that no source was specified.
        /// </summary>
        public const string All = "*";

        // source categories
        public const string System = "system";
        /// <summary>
        /// Category values are written in camel case, while Default is written in upper case.
        /// </summary>
        public const string ServerModel = "serverModel";
    }
}
