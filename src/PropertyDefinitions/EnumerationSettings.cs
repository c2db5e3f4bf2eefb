/*
 * Holds the allowed values of an enumerated property as a key-to-label dictionary, editable
 * through Values and convertible to a read-only snapshot. An instance starts empty, as a copy of
 * other settings, or from a string dictionary whose keys are converted to TValue, and
 * ChangeValueType builds a new instance with converted keys. AsReadOnly, the nested read-only
 * class and EnumerationSettingsExtensions.AsWritable move between the mutable and immutable forms,
 * each step copying the entries.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// See <seealso cref="IEnumerationSettings{TValue}"/>.
/// </summary>
/// <typeparam name="TValue">
/// Type of the key of the allowed value.
/// </typeparam>
[GenerateReadOnly(SuppressCopyConstructor = true)]
public class EnumerationSettings<TValue> : IEnumerationSettings<TValue>, IWritable
#pragma warning disable CA1033 // Interface methods should be callable by child types; only used for API docs
   where TValue : notnull
#pragma warning restore CA1033 // Interface methods should be callable by child types
{
    /// <summary>
    /// The Values getter hands out this dictionary itself, so edits made through Values change this
    /// instance directly.
    /// </summary>
    private readonly Dictionary<TValue, string> _values = [];

    public EnumerationSettings()
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public EnumerationSettings(IEnumerationSettings<TValue> source)
    {
        ArgumentNullException.ThrowIfNull(source, nameof(source));

        // Copies into a new dictionary so later edits here never reach the source.
        _values = source.Values.ToDictionary(x => x.Key, x => x.Value);
    }

    /// <summary>
    /// Creates an instance from a string-based dictionary, intended for initialization in configuration files.
    /// </summary>
    public EnumerationSettings(IDictionary<string, string> values)
    {
        ArgumentNullException.ThrowIfNull(values, nameof(values));

        foreach (var item in values)
        {
            // Keys are converted with the invariant culture: for TValue int, "42" becomes 42 while
            // "abc" makes ChangeType throw, and two keys that convert to one value, such as "1"
            // and "01", make Add throw.
            var key = (TValue?)Convert.ChangeType(item.Key, typeof(TValue), System.Globalization.CultureInfo.InvariantCulture);

            if (key is null)
            {
                continue;
            }

            _values.Add(key, item.Value);
        }
    }

    /// <inheritdoc />
    public IDictionary<TValue, string> Values
    {
        get => _values;
        // Assigning null throws; any other dictionary is copied, so the caller keeps no handle on
        // _values.
        init => _values = value?.ToDictionary(x => x.Key, x => x.Value) ?? throw new ArgumentNullException(nameof(value));
    }

    /// <summary>
    /// The interface view builds a fresh read-only copy on every read, so a held result does not
    /// follow later edits.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    IReadOnlyDictionary<TValue, string> IEnumerationSettings<TValue>.Values =>
        new ReadOnlyDictionary<TValue, string>(_values.ToDictionary(x => x.Key, x => x.Value));

    /// <summary>
    /// Changes the type of the enumeration key, typically to <c>string</c> in preparation for serializing.
    /// </summary>
    public EnumerationSettings<TNewValue> ChangeValueType<TNewValue>()
#pragma warning disable CA1033 // Interface methods should be callable by child types; only used for API docs
       where TNewValue : notnull
#pragma warning restore CA1033 // Interface methods should be callable by child types
    {
        var newInstance = new EnumerationSettings<TNewValue>();

        foreach (var item in Values)
        {
            var key = (TNewValue?)Convert.ChangeType(item.Key, typeof(TNewValue), System.Globalization.CultureInfo.InvariantCulture);

            if (key is null)
            {
                continue;
            }

            // Adds through the new instance's live Values dictionary, so keys that convert to the
            // same value throw here as well.
            newInstance.Values.Add(key, item.Value);
        }

        return newInstance;
    }

    /// <summary>
    /// Creates an immutable deep copy of the instance. 
    /// </summary>
    public IEnumerationSettings<TValue> AsReadOnly() => new ReadOnlyEnumerationSettings(this);

    #region IWritable

    object IWritable.AsReadOnly() => AsReadOnly();

    #endregion

    private sealed class ReadOnlyEnumerationSettings(IEnumerationSettings<TValue> source) : IEnumerationSettings<TValue>, IReadOnly
    {
        #region IEnumerationSettings<TValue>

        public IReadOnlyDictionary<TValue, string> Values { get; } = source.Values;
        public IReadOnlyDictionary<string, string> StringValues { get; } = source.StringValues;

        #endregion

        #region IReadOnly

        object IReadOnly.AsWritable() => EnumerationSettingsExtensions.AsWritable(this);

        #endregion
    }
}
