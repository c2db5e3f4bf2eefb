/*
 * Counterpart to IReadOnly: a writable model returns a read-only view of itself.
 */
namespace Dalnonix.Cms
{
    internal interface IWritable
    {
        public object AsReadOnly();
    }
}
