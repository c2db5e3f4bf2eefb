using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using Dalnonix.Cms.Preview1.Content.Models.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Specifies a dictionary to hold editor settings for a <see cref="IContentTypeProperty"/> made readonly.
/// </summary>
[JsonConverter(typeof(ReadOnlyEditorSettingsDictionaryConverter))]
public interface IEditorSettingsDictionary : IReadOnlyDictionary<string, string>
{
    /// <summary>
    /// Gets the setting by <paramref name="name"/>.
    /// </summary>
    /// <typeparam name="TSetting">The type to return for the setting.</typeparam>
    /// <param name="name">The JSON name of the setting.</param>
    /// <returns>
    ///   <c>null</c>, when not defined or the setting value <c>null</c>; otherwise, an instance of the setting.
    /// </returns>
    /// <exception cref="JsonException">The setting represented by <paramref name="name" /> cannot be deserialized as a <typeparamref name="TSetting" />.</exception>
    [return: MaybeNull]
    TSetting Get<TSetting>(string? name = null) where TSetting : class;

    /// <summary>
    /// Creates a new mutable copy of the current dictionary.
    /// </summary>
    /// <returns>A mutable copy of the dictionary.</returns>
    public EditorSettingsDictionary AsWritable() => new(this);
}

/// <summary>
/// Holds editor settings for a <see cref="IContentTypeProperty"/> made writable.
/// </summary>
[JsonConverter(typeof(EditorSettingsDictionaryConverter))]
public class EditorSettingsDictionary : Dictionary<string, string>, IEditorSettingsDictionary
{
    /// <summary>
    /// Web defaults mean camelCase names and case-insensitive property matching. Both Add and Set
    /// rely on the camelCase naming policy.
    /// </summary>
    private static readonly JsonSerializerOptions JsonSerializerOptions = new(JsonSerializerDefaults.Web);

    /// <summary>
    /// Initializes a new instance of the <see cref="EditorSettingsDictionary"/> class.
    /// </summary>
    public EditorSettingsDictionary()
        : base(StringComparer.OrdinalIgnoreCase)
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="source">The source.</param>
    /// <exception cref="ArgumentNullException">source</exception>
    public EditorSettingsDictionary(IEditorSettingsDictionary source)
        : base(source, StringComparer.OrdinalIgnoreCase)
    {
    }

    /// <inheritdoc />
    [return: MaybeNull]
    public TSetting Get<TSetting>(string? name = null)
        where TSetting : class
    {
        // Add stores "Width" under "width". This lookup still finds it by the type name, because
        // the dictionary ignores case.
        if (!TryGetValue(name ?? typeof(TSetting).Name, out var value))
        {
            return null;
        }

        // Each value is stored wrapped as {"value": ...}. Text that does not match TSetting throws
        // JsonException.
        return JsonSerializer.Deserialize<SettingsValue<TSetting>>(value, JsonSerializerOptions).Value;
    }

    /// <summary>
    /// Adds a <paramref name="setting" /> to the editor settings, using the type name as the setting name.
    /// </summary>
    /// <typeparam name="TSetting">The type of the t setting.</typeparam>
    /// <param name="setting">The setting.</param>
    public void Add<TSetting>(TSetting setting)
    {
        // The key is the short type name only, so two types with the same name in different
        // namespaces share one slot.
        Add(typeof(TSetting).Name, setting);
    }

    /// <summary>
    /// Adds a named <paramref name="setting" /> to the editor settings.
    /// </summary>
    /// <typeparam name="TSetting">The type of the t setting.</typeparam>
    /// <param name="name">The name of the setting.</param>
    /// <param name="setting">The setting.</param>
    public void Add<TSetting>(string name, TSetting setting)
    {
        // An example: with the setting name "MaxLength" and the value 5, the key is "maxLength"
        // and the stored text is {"value":5}.
        name = JsonSerializerOptions.PropertyNamingPolicy?.ConvertName(name) ?? name;
        var value = JsonSerializer.Serialize(new SettingsValue<TSetting>(setting), JsonSerializerOptions);
        // The base Add throws ArgumentException when the name already exists. Use Set to replace a
        // setting.
        base.Add(name, value);
    }

    /// <summary>
    /// Sets the <paramref name="setting" />, using the type name as the setting name.
    /// </summary>
    /// <typeparam name="TSetting">The type of the setting.</typeparam>
    /// <param name="setting">The setting.</param>
    public void Set<TSetting>(TSetting setting)
    {
        Set(typeof(TSetting).Name, setting);
    }

    /// <summary>
    /// Sets the named setting.
    /// </summary>
    /// <typeparam name="TSetting">The type of the setting.</typeparam>
    /// <param name="name">The name of the setting.</param>
    /// <param name="setting">The setting.</param>
    public void Set<TSetting>(string name, TSetting setting)
    {
        name = JsonSerializerOptions.PropertyNamingPolicy?.ConvertName(name) ?? name;
        var value = JsonSerializer.Serialize(new SettingsValue<TSetting>(setting), JsonSerializerOptions);
        // Removing before adding turns this into an overwrite; a missing name is not an error.
        Remove(name);
        base.Add(name, value);
    }

    /// <summary>
    /// Removes the setting by type name.
    /// </summary>
    /// <typeparam name="TSetting">The type of the setting.</typeparam>
    public void Remove<TSetting>() where TSetting : class
    {
        // The name is not converted here; the case-insensitive comparer still matches the
        // camelCase key.
        Remove(typeof(TSetting).Name);
    }

    /// <summary>
    /// Creates a new immutable copy of the current dictionary.
    /// </summary>
    /// <returns>An immutable copy of the dictionary.</returns>
    public IEditorSettingsDictionary AsReadOnly() => new ReadOnlyEditorSettingsDictionary(this);

    /// <summary>
    /// ReadOnlyDictionary wraps the source instead of copying it, so later edits to the writable
    /// dictionary show through this view.
    /// </summary>
    private sealed class ReadOnlyEditorSettingsDictionary : ReadOnlyDictionary<string, string>, IEditorSettingsDictionary
    {
        public ReadOnlyEditorSettingsDictionary(EditorSettingsDictionary source) : base(source)
        {
        }

        /// <inheritdoc />
        [return: System.Diagnostics.CodeAnalysis.MaybeNull]
        public TSetting Get<TSetting>(string? name = null)
            where TSetting : class
        {
            // The source's comparer stays in effect, so this lookup ignores case just like the
            // writable Get.
            if (!TryGetValue(name ?? typeof(TSetting).Name, out var value))
            {
                return null;
            }

            return JsonSerializer.Deserialize<SettingsValue<TSetting>>(value, JsonSerializerOptions).Value;
        }
    }

    /// <summary>
    /// The wrapper gives every value the same JSON shape, so null and primitive settings round-trip
    /// as well.
    /// </summary>
    private record struct SettingsValue<TValue>(TValue? Value);
}
