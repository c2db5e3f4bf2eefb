namespace Dalnonix.Cms.Preview1.Content.Models
{
    /// <summary>
    /// <para>
    /// Well known property group sources that exist as lookup values to indicate
    /// invariant sets of content and values.
    /// </para>
    /// <para>
    /// The value of <see cref="Default"/> corresponds to anonymous default in
    /// Source and Add operations.
    /// </para>
    /// <para>
    /// The value of <see cref="All"/> corresponds to an anonymous default in Delete
    /// operations.
    /// </para>
    /// <para>
    /// Property groups that exist in categories such as <see cref="System"/>
    /// or <see cref="ServerModel"/> will have unique source values defined by
    /// such categories. E.g. `Format`, `Cloudfield`, `TagsPage` etc
    /// </para>
    /// </summary>
    public static class PropertyGroupSources
    {
        // system defaults
        public const string Default = "DEFAULT";
        /// <summary>
        /// "*" is the default scope for delete operations, while Default is used for source and add
        /// operations.
        /// </summary>
        public const string All = "*";

        // source categories
        public const string System = "system";
        public const string ServerModel = "serverModel";
    }
}
