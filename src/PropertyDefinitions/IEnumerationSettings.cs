using System.Collections.ObjectModel;
using System.Globalization;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Holds enumeration values keyed by string.
/// </summary>
public interface IEnumerationSettings
{
    public IReadOnlyDictionary<string, string>? StringValues { get; }
}

/// <summary>
/// Contains value picker edit settings.
/// </summary>
/// <typeparam name="TValue">The type of the enumeration values.</typeparam>
public interface IEnumerationSettings<TValue> : IEnumerationSettings
{
    /// <inheritdoc cref="EnumerationSettings{TValue}.Values" />
    IReadOnlyDictionary<TValue, string> Values { get; }

    /// <inheritdoc />
    [ReadOnlyIgnore]
    IReadOnlyDictionary<string, string> IEnumerationSettings.StringValues =>
        new ReadOnlyDictionary<string, string>(
            Values.ToDictionary(
                x => Convert.ToString(x.Key, CultureInfo.InvariantCulture),
                x => x.Value));
}
