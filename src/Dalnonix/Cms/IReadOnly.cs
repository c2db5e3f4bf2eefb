namespace Dalnonix.Cms
{
    /// <summary>
    /// AsWritable is the counterpart of IWritable.AsReadOnly.
    /// </summary>
    internal interface IReadOnly
    {
        /// <summary>
        /// Returns a cloned representation of the model that supports edit of all properties made read only by the model.
        /// </summary>
        /// <returns></returns>
        object AsWritable();
    }
}
