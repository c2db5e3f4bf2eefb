/*
 * Turns culture names into CultureInfo objects without letting unknown names throw; an empty name
 * counts as the invariant culture only when the caller asks for that.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Dalnonix.Cms;

internal static class CultureInfoHelper
{
    public static bool TryGetCulture(
        string? name,
        [MaybeNullWhen(false)] out CultureInfo culture) =>
        TryGetCulture(name, false, out culture);

    public static bool TryGetCulture(
        string? name,
        bool mayBeInvariant,
        [MaybeNullWhen(false)] out CultureInfo culture)
    {
        if (string.IsNullOrEmpty(name))
        {
            if (mayBeInvariant)
            {
                culture = CultureInfo.InvariantCulture;
                return true;
            }
        }
        else
        {
            // Only CultureNotFoundException becomes false; any other exception reaches the caller.
            try
            {
                // With useUserOverride false, the current user's changes to regional settings do
                // not alter the culture's formats.
                culture = new CultureInfo(name, useUserOverride: false);
                return true;
            }
            catch (CultureNotFoundException)
            {
            }
        }

        culture = default;
        return false;
    }

    public static bool IsValidName(string? name, bool mayBeInvariant = false)
    {
        // Same checks as TryGetCulture, but the culture is discarded.
        if (string.IsNullOrEmpty(name))
        {
            return mayBeInvariant;
        }
        try
        {
            _ = new CultureInfo(name, useUserOverride: false);
            return true;
        }
        catch (CultureNotFoundException)
        {
        }

        return false;
    }
}
