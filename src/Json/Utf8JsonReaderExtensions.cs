/*
 * Reads the current token as a double or a Uri, throwing JsonException tagged with currentProperty
 * when the double is infinite or the string is not a valid relative or absolute Uri. A null or
 * empty string yields a null Uri instead of an error.
 */
using System.Text.Json;

namespace Dalnonix.Cms.Preview1.Content.Models.Json;

static class Utf8JsonReaderExtensions
{
    public static double GetAndValidateDouble(this ref Utf8JsonReader reader, string? currentProperty)
    {
        var value = reader.GetDouble();
        if (double.IsInfinity(value))
        {
            throw new JsonException($"value is out of range for a float value.", currentProperty, null, null);
        }

        return value;
    }

    public static Uri? GetAndValidateUrl(this ref Utf8JsonReader reader, string? currentProperty)
    {
        var val = reader.GetString();
        if (string.IsNullOrEmpty(val))
        {
            return default;
        }

        if (!Uri.TryCreate(val, UriKind.RelativeOrAbsolute, out var uri))
        {
            throw new JsonException($"value is not a valid URI.", currentProperty, null, null);
        }

        return uri;
    }
}
