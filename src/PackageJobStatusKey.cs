/*
 * String keys for a package job's status: running, faulted, canceled or completed.
 */
namespace Dalnonix.Cms.Preview1.Content.Models
{
    internal static class PackageJobStatusKey
    {
        public const string Running = "running";
        public const string Faulted = "faulted";
        public const string Canceled = "canceled";
        public const string Completed = "completed";
    }
}
