/*
 * Identifies a content item by key, with optional locale and version, as an immutable record whose
 * three parts are never null. It renders as a content URI with loc and ver query parameters.
 * TryParse reads the same form back, accepting only an absolute URI that IsContentFormatted
 * approves with a key that ContentKey.IsValid accepts. Equality and hashing go through
 * ContentReferenceComparer, with an overload that can ignore the version, the locale or both.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Web;
using Dalnonix.Cms.Preview1.Content.Models.DataAnnotations;

namespace Dalnonix.Cms.Preview1.Content.Models;

public sealed record ContentReference
{
    private const string CmsContentScheme = "cms://content";
    public const string VersionQueryParameter = "ver";

    public const string LocaleQueryParameter = "loc";

    /// <summary>
    /// All three parts are empty strings; TryParse returns this instance for null or empty input.
    /// </summary>
    public static readonly ContentReference Empty = new();

    private readonly string _key;
    private readonly string _locale;
    private readonly string _version;

    public ContentReference()
        : this("", "", "")
    {
    }

    public ContentReference(string key)
        : this(key, "", "")
    {
    }

    public ContentReference(string key, string locale)
         : this(key, locale, "")
    {
    }

    public ContentReference(string key, string locale, string version)
    {
        _key = key ?? throw new ArgumentNullException(nameof(key));
        _locale = locale ?? throw new ArgumentNullException(nameof(locale));
        _version = version ?? throw new ArgumentNullException(nameof(version));
    }

    [ContentKey]
    public string Key
    {
        get => _key;
        // The init accessors repeat the constructor's null rule, so an object initializer or with
        // expression cannot set a part to null.
        init
        {
            _key = value ?? throw new ArgumentNullException(nameof(value));
        }
    }

    [Locale]
    public string Locale
    {
        get => _locale;
        init
        {
            _locale = value ?? throw new ArgumentNullException(nameof(value));
        }
    }

    public string Version
    {
        get => _version;
        init
        {
            _version = value ?? throw new ArgumentNullException(nameof(value));
        }
    }

    public bool Equals(ContentReference? other) => ContentReferenceComparer.Default.Equals(this, other);

    /// <summary>
    /// Both flags set compares keys only; otherwise the single set flag picks the comparer.
    /// Example: equal keys and locales with versions "1" and "2" are equal when ignoreVersion is
    /// true.
    /// </summary>
    public bool Equals(ContentReference? other, bool ignoreVersion = false, bool ignoreLocale = false) =>
        ignoreVersion && ignoreLocale
            ? ContentReferenceComparer.KeyOnly.Equals(this, other)
            : ignoreVersion
                ? ContentReferenceComparer.IgnoreVersion.Equals(this, other)
                : ignoreLocale
                    ? ContentReferenceComparer.IgnoreLocale.Equals(this, other)
                    : ContentReferenceComparer.Default.Equals(this, other);

    /// <summary>
    /// Hashes all three parts ignoring case, so references equal under the default comparer get the
    /// same hash.
    /// </summary>
    public override int GetHashCode()
    {
        HashCode hashCode = default;
        hashCode.Add(Key, StringComparer.OrdinalIgnoreCase);
        hashCode.Add(Locale, StringComparer.OrdinalIgnoreCase);
        hashCode.Add(Version, StringComparer.OrdinalIgnoreCase);
        return hashCode.ToHashCode();
    }

    public override string ToString()
    {
        return IsEmpty()
                   ? string.Empty
                   : HasVersion()
                       ? HasLocale()
                           ? $"{CmsContentScheme}/{Key}?{LocaleQueryParameter}={Locale}&{VersionQueryParameter}={Version}"
                           : $"{CmsContentScheme}/{Key}?{VersionQueryParameter}={Version}"
                       : HasLocale()
                           ? $"{CmsContentScheme}/{Key}?{LocaleQueryParameter}={Locale}"
                           : $"{CmsContentScheme}/{Key}";
    }

    public bool HasVersion() => !string.IsNullOrEmpty(Version);

    public bool HasLocale() => !string.IsNullOrEmpty(Locale);

    /// <summary>
    /// Only the key decides emptiness; a reference with a locale but no key still counts as empty.
    /// </summary>
    public bool IsEmpty() => _key.Length == 0;

    public static bool IsNullOrEmpty(ContentReference? reference) => reference is null || reference.IsEmpty();

    /// <summary>
    /// On false, result is null; on true it is never null.
    /// </summary>
    public static bool TryParse(string? value, [MaybeNullWhen(false)] out ContentReference? result)
    {
        result = null;
        if (string.IsNullOrEmpty(value))
        {
            result = Empty;
            return true;
        }

        if (Uri.TryCreate(value, UriKind.Absolute, out var url) && url.IsContentFormatted())
        {
            // IsContentFormatted has ensured exactly two segments, the root "/" and the key
            // segment, which may end in a slash as in "abc/".
            var key = RemoveTrailingSlash(url.Segments[1]);
            if (ContentKey.IsValid(key))
            {
                if (url.Query.Length > 0)
                {
                    NameValueCollection qsCollection = HttpUtility.ParseQueryString(url.Query);
                    // A missing query parameter becomes an empty string, and ParseQueryString
                    // decodes escaped values.
                    result = new ContentReference(
                        key,
                        qsCollection[LocaleQueryParameter] ?? "",
                        qsCollection[VersionQueryParameter] ?? "");
                    return true;
                }
                else
                {
                    result = new ContentReference(key, "", "");
                    return true;
                }
            }
        }

        return false;
    }

    public static ContentReference Parse(string value)
    {
        if (!ContentReference.TryParse(value, out ContentReference? reference))
        {
            throw new FormatException("The provided string '" + value + "' does not represent a valid content reference.");
        }

        return reference!;
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static void ThrowIfInvalid(ContentReference reference, [CallerArgumentExpression("reference")] string? paramName = null)
    {
        if (!ContentKey.IsValid(reference.Key))
            throw new ArgumentException("The reference currently only keys in UUID (32-bit HEX) format.", paramName);
    }

    private static string RemoveTrailingSlash(string virtualPath)
    {
        var length = virtualPath.Length;
        // Requiring a length above one keeps a lone "/" as it is.
        if (length > 1 && virtualPath[length - 1] == '/')
        {
            return virtualPath[0..^1];
        }
        else
        {
            return virtualPath;
        }
    }

    /// <summary>
    /// Copy constructor used by with expressions; it copies the fields directly without rerunning
    /// the init accessors' null checks.
    /// </summary>
    private ContentReference(ContentReference original)
    {
        _key = original._key;
        _locale = original._locale;
        _version = original._version;
    }
}
