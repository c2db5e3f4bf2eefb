using System.Diagnostics.CodeAnalysis;

namespace Dalnonix.Cms.Preview1.Content.Models;

/// <summary>
/// Provides static value and accessor for supported locales.
/// </summary>
public static class ContentLocales
{
   /// <summary>
   /// The language neutral locale representation.
   /// </summary>
   public const string Neutral = "NEUTRAL";

   /// <summary>
   /// The language all locales representation.  
   /// </summary>
   public const string All = "*";

   /// <summary>
   /// Returns <c>true</c> when the locale is in a language neutral format; otherwise <c>false</c>.
   /// </summary>
   public static bool IsNeutral([NotNullWhen(true)] string? locale) => StringComparer.OrdinalIgnoreCase.Equals(locale, ContentLocales.Neutral);

   /// <summary>
   /// Returns <c>true</c> when locale represents all supported locales; otherwise <c>false</c>.
   /// </summary>
   public static bool IsAll([NotNullWhen(true)] string? locale) => StringComparer.OrdinalIgnoreCase.Equals(locale, All);
}
