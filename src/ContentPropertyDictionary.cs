/*
 * Holds a content item's property values in a case-insensitive dictionary. Each value set through
 * the indexer or Add is checked against the schema definition for its key or, for keys the schema
 * lacks, against a fixed set of supported types. AsReadOnly takes a snapshot as the nested
 * read-only class, converting IWritable values and List or ReadOnlyCollection values to read-only
 * forms. Constructing from that snapshot reverses the conversion and restores its schema.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

using Dalnonix.Cms.Content.Models;
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

using IWritable = Dalnonix.Cms.IWritable;
using IReadOnly = Dalnonix.Cms.IReadOnly;

namespace Dalnonix.Cms.Preview1.Content.Models;

public class ContentPropertyDictionary : IDictionary<string, object>
{
    /// <summary>
    /// Shared empty schema, so when no schema is given every key falls through to
    /// ValidateKnownTypes.
    /// </summary>
    private static readonly ReadOnlyDictionary<string, IContentTypeProperty> EmptySchema = new(new Dictionary<string, IContentTypeProperty>());

    private readonly Dictionary<string, object> _dictionary;

    public ContentPropertyDictionary()
    {
        // Keys compare ordinally ignoring case, so "Title" and "title" address one entry.
        _dictionary = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        Schema = EmptySchema;
    }

    public ContentPropertyDictionary(IReadOnlyDictionary<string, IContentTypeProperty> schema)
    {
        _dictionary = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        Schema = schema;
    }

    public ContentPropertyDictionary(IContentPropertyDictionary readOnlyDictionary)
    {
        // Copies each entry, turning IReadOnly values writable through AsWritable and List or
        // ReadOnlyCollection values into new Lists. Entries are not run through the type check
        // that Add applies. A null argument ends in ArgumentNullException.
        _dictionary = readOnlyDictionary?.ToDictionary(
                x => x.Key,
                x => x.Value is IReadOnly readOnly
                    ? readOnly.AsWritable()
                    : (IsGenericList(x.Value)
                        ? CreateWritableList(x.Value)!
                        : x.Value),
                StringComparer.OrdinalIgnoreCase)
            ?? throw new ArgumentNullException(nameof(readOnlyDictionary));
        // Only a snapshot made by AsReadOnly carries a schema here; any other source leaves the
        // empty schema.
        Schema = (readOnlyDictionary as ReadOnlyContentPropertyDictionary)?.Schema ?? EmptySchema;
    }

    public ContentPropertyDictionary(IDictionary<string, object> dictionary, IReadOnlyDictionary<string, IContentTypeProperty> schema)
    {
        // Copies into a new dictionary, so later changes to the caller's dictionary don't reach
        // this one; keys that differ only in case make ToDictionary throw.
        _dictionary = dictionary?.ToDictionary(
                x => x.Key,
                x => x.Value,
                StringComparer.OrdinalIgnoreCase)
            ?? throw new ArgumentNullException(nameof(dictionary));
        Schema = schema;
    }

    public IReadOnlyDictionary<string, IContentTypeProperty> Schema { get; }

    public IContentPropertyDictionary AsReadOnly() => new ReadOnlyContentPropertyDictionary(this);

    public object this[string key]
    {
        get => _dictionary[key];
        set
        {
            ThrowIfIncorrectValueType(key, value);
            _dictionary[key] = value;
        }
    }

    public void Add(string key, object value)
    {
        ThrowIfIncorrectValueType(key, value);
        // A null value passes the check and is stored; a key already present in any letter case
        // still throws.
        _dictionary.Add(key, value!);
    }

    public bool TryGetValue(string key, [MaybeNullWhen(false)] out object? value) => _dictionary.TryGetValue(key, out value);

    public ICollection<string> Keys => _dictionary.Keys;
    public ICollection<object> Values => _dictionary.Values;
    public int Count => _dictionary.Count;
    public bool IsReadOnly => false;
    public void Add(KeyValuePair<string, object> item) => Add(item.Key, item.Value);

    public void Clear() => _dictionary.Clear();

    public bool Contains(KeyValuePair<string, object> item) => _dictionary.Contains(item);

    public bool ContainsKey(string key) => _dictionary.ContainsKey(key);

    public void CopyTo(KeyValuePair<string, object>[] array, int arrayIndex) => ((ICollection<KeyValuePair<string, object>>)_dictionary).CopyTo(array, arrayIndex);

    public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _dictionary.GetEnumerator();

    public bool Remove(string key) => _dictionary.Remove(key);

    public bool Remove(KeyValuePair<string, object> item) => ((ICollection<KeyValuePair<string, object>>)_dictionary).Remove(item);

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    /// <summary>
    /// Null is always accepted. A key found in the schema is checked against its definition; any
    /// other key must hold one of the types ValidateKnownTypes lists.
    /// </summary>
    private void ThrowIfIncorrectValueType(string key, object? value)
    {
        if (value is null)
        {
            return;
        }

        if (Schema.TryGetValue(key, out var schemaValue))
        {
            // A list value must be enumerable, and every item must be non-null and assignable to
            // the type resolved from the item definition, so one bad item rejects the whole list.
            if (schemaValue is IListProperty list)
            {
                if (value is not IEnumerable items)
                {
                    throw new ArgumentException($"The property '{key}' must be a list but was of type '{value.GetType()}'.", key);
                }

                var expectedType = ModelTypeResolver.Resolve(list.Items.Type, true);
                foreach (var item in items)
                {
                    if (item is null)
                    {
                        throw new ArgumentException($"The list property '{key}' must have items of type '{list.Items.Type}' but had null entry.", key);
                    }

                    if (!expectedType.IsAssignableFrom(item.GetType()))
                    {
                        throw new ArgumentException($"The list property '{key}' must have items of type '{expectedType}' but was of type '{item.GetType()}'.", key);
                    }
                }
            }
            else
            {
                var expectedType = ModelTypeResolver.Resolve(schemaValue);
                if (!expectedType.IsAssignableFrom(value.GetType()))
                {
                    throw new ArgumentException($"The property '{key}' must be of value type '{expectedType}' but was of type '{value.GetType()}'.", key);
                }
            }
        }
        else
        {
            ValidateKnownTypes(key, value);
        }
    }

    /// <summary>
    /// Accepts one of the listed types or an IEnumerable of one. IEnumerable&lt;T&gt; is covariant,
    /// so a list of a class derived from Uri matches, but a List&lt;long&gt; or an object[] of
    /// strings does not.
    /// </summary>
    private static void ValidateKnownTypes(string key, object value)
    {
        if (value is null)
            return;

        switch (value)
        {
            case string:
            case IEnumerable<string>:
            case int:
            case IEnumerable<int>:
            case double:
            case IEnumerable<double>:
            case DateTimeOffset:
            case IEnumerable<DateTimeOffset>:
            case bool:
            case IEnumerable<bool>:
            case Uri:
            case IEnumerable<Uri>:
            case ContentReference:
            case IEnumerable<ContentReference>:
            case IContentComponent:
            case IEnumerable<IContentComponent>:
            case IContentData:
            case IEnumerable<IContentData>:
                break;
            default:
                throw new ArgumentException($"The value of property '{key}' is an unsupported type : '{value.GetType()}'.", key);
        }
    }

    /// <summary>
    /// True only for closed List&lt;T&gt; or ReadOnlyCollection&lt;T&gt;; arrays and other
    /// collections pass through the conversions unchanged.
    /// </summary>
    private static bool IsGenericList(object? value)
    {
        if (value is null)
        {
            return false;
        }

        var type = value.GetType();
        if (type.IsGenericType)
        {
            var generic = type.GetGenericTypeDefinition();
            return generic == typeof(List<>) || generic == typeof(ReadOnlyCollection<>);
        }

        return false;
    }

    /// <summary>
    /// A list of ContentData becomes a ReadOnlyCollection&lt;IContentData&gt; of each item's
    /// AsReadOnly result. Any other list is wrapped in a ReadOnlyCollection of its own element
    /// type, so a List&lt;string&gt; becomes ReadOnlyCollection&lt;string&gt;.
    /// </summary>
    private static object? CreateReadOnlyList(object writableList)
    {
        var type = writableList.GetType().GetGenericArguments()[0];
        if (type == typeof(ContentData))
        {
            return new ReadOnlyCollection<IContentData>((writableList as IEnumerable<ContentData>)!.Select(c => c.AsReadOnly()).ToList());
        }

        // ReadOnlyCollection takes an IList<T> and wraps it rather than copying, so the new
        // collection reads through to the given list.
        return Activator.CreateInstance(typeof(ReadOnlyCollection<>).MakeGenericType(type), writableList);
    }

    /// <summary>
    /// Inverse of CreateReadOnlyList: IContentData elements become a List&lt;ContentData&gt; of
    /// each item's AsWritable result, and other element types are copied into a new List&lt;T&gt;.
    /// </summary>
    private static object? CreateWritableList(object readOnlyList)
    {
        var type = readOnlyList.GetType().GetGenericArguments()[0];
        if (type == typeof(IContentData))
        {
            return new List<ContentData>((readOnlyList as IEnumerable<IContentData>)!.Select(c => c.AsWritable()));
        }

        return Activator.CreateInstance(typeof(List<>).MakeGenericType(type), readOnlyList);
    }

    /// <summary>
    /// Snapshot produced by AsReadOnly; it owns its own copy of the entries with no way to change
    /// them, and AsWritable rebuilds a ContentPropertyDictionary from it.
    /// </summary>
    private class ReadOnlyContentPropertyDictionary : IContentPropertyDictionary
    {
        private readonly IReadOnlyDictionary<string, object> _properties;

        public ReadOnlyContentPropertyDictionary(ContentPropertyDictionary source)
        {
            // IWritable is tested before the list check, so a value that is both goes through
            // AsReadOnly.
            _properties = new ReadOnlyDictionary<string, object>(source.ToDictionary(
                            x => x.Key,
                            x => x.Value is IWritable writable
                                ? writable.AsReadOnly()
                                : (IsGenericList(x.Value!)
                                    ? CreateReadOnlyList(x.Value!)
                                    : x.Value),
                            StringComparer.OrdinalIgnoreCase));

            Schema = source.Schema;
        }

        public IReadOnlyDictionary<string, IContentTypeProperty> Schema { get; }

        public ContentPropertyDictionary AsWritable() => new(this);

        public IEnumerable<string> Keys => _properties.Keys;
        public IEnumerable<object> Values => _properties.Values;
        public int Count => _properties.Count;

        public object this[string key] => _properties[key];

        public bool ContainsKey(string key) => _properties.ContainsKey(key);

        public bool TryGetValue(string key, [MaybeNullWhen(false)] out object? value) => _properties.TryGetValue(key, out value!);

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _properties.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
