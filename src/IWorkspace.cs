using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.Json;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

namespace Dalnonix.Cms.Preview1.Content.Models
{
    /// <summary>
    /// Solution workspace.
    /// </summary>
    [JsonConverter(typeof(ReadOnlyInterfaceConverter<IWorkspace, Workspace>))]
    public interface IWorkspace : IChangeTrackable
    {
        /// <summary>
        /// The key of the workspace.
        /// </summary>
        string Key { get; }
        /// <summary>
        /// The source of the workspace.
        /// </summary>
        /// <remarks>
        /// <list type="bullet">
        /// <item>
        /// <description>Title: Read-only label meant to convey the source of the data for UI</description>
        /// </item>
        /// <item>
        /// <description>Format: Formal slug using a source-specific handle as value. E.g. 9E32C7E0-B427-40CF-BFB4-4B2D4F8F7473
        ///or a user handle that uniquely correspond to a known identity.</description>
        /// </item>
        /// <item>
        /// <description>Required: Yes.</description>
        /// </item>
        /// <item>
        /// <description>
        /// The purpose is to provide durable record independent of name identity systems
        /// that may change over time (E.g. GUID/UPID → sAMAccountName/UPN; Name → email format)
        /// that provides a reliable means to sort and filter activity data for reporting purposes to extend fidelity beyond create time
        /// as a foundation for compliance and audit trail.
        /// </description>
        /// </item>
        /// <item>
        /// <description>
        /// Note: No PII data should be directly associated with a source; external medium such as a database should be used
        /// to translate between the generic source and PII data.
        /// </description>
        /// </item>
        /// </list>
        /// </remarks>
        string? Source { get; }
        /// <summary>
        /// The name of the workspace.
        /// </summary>
        string DisplayName { get; }
        /// <summary>
        /// The time the workspace was created.
        /// </summary>
        DateTimeOffset Created { get; }
        /// <summary>
        /// The key of the user that created the workspace.
        /// </summary>
        string? CreatedBy { get; }
    }
}
