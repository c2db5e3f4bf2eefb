using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Dalnonix.Cms.Preview1.Content.Models;

/// <summary>
/// Provides static methods to create, parse and validate content keys.
/// </summary>
[SuppressMessage("Critical Code Smell", "S2743:Static fields should not be used in generic types")]
public static class ContentKey
{
   private const string Format = "N";

   /// <summary>
   /// Creates a new content key.
   /// </summary>
   [SuppressMessage("Style", "IDE1006:Naming Styles")]
   public static string New() => Guid.NewGuid().ToString(Format);

   /// <summary>
   /// Returns <c>true</c> when a specified content key is a valid format, otherwise <c>false</c>.
   /// </summary>
   /// <remarks>
   /// The only valid content key formats are 32 character lowercase and uppercase (N) GUIDs
   /// that aren't empty, e.g. not new Guid().  For example the string
   /// <code>00000000000000000000000000000000</code> is not valid.
   /// </remarks>
   public static bool IsValid(string? key)
   {
      // Checking the length first rejects null and other lengths before parsing. Parsing with the
      // "N" format requires 32 hex digits with no hyphens or braces, and either letter case is
      // accepted. The empty GUID is rejected explicitly, so a string of 32 zeros is invalid.
      return key?.Length == 32 && Guid.TryParseExact(key, Format, out var guidKey) && guidKey != Guid.Empty;
   }

   /// <summary>
   /// Parses a specified string key, returning <c>true</c> when the key is a valid format; otherwise <c>false</c>.
   /// </summary>
   /// <param name="key">The content key string.</param>
   /// <param name="result">The content key as a <see cref="Guid"/> when <paramref name="key"/> is in a valid format, otherwise <see cref="Guid.Empty"/>.</param>
   /// <remarks>
   /// This method should only be used when needing to convert a content key to <see cref="Guid"/>.
   /// For validation purposes, use <see cref="ContentKey.IsValid(string)"/> instead.
   /// </remarks>
   [EditorBrowsable(EditorBrowsableState.Advanced)]
   public static bool TryParseToGuid(string key, out Guid result)
   {
      // Returns false for the empty GUID even though it parses, so result can be Guid.Empty when
      // the method returns false. Unlike IsValid, there is no length check before parsing.
      return Guid.TryParseExact(key, Format, out result) && result != Guid.Empty;
   }

   /// <summary>
   /// Formats a Guid into the text representation of a content key.
   /// </summary>
   /// <remarks>
   /// This method should only be used when needing to convert a <see cref="Guid"/> to a content key.
   /// </remarks>
   [EditorBrowsable(EditorBrowsableState.Advanced)]
   public static string FormatAsKey(Guid keyGuid)
   {
      // The empty GUID maps to an empty string rather than 32 zeros. That result fails IsValid,
      // which keeps the round trip consistent.
      return keyGuid != Guid.Empty ? keyGuid.ToString(Format) : string.Empty;
   }

   /// <summary>
   /// Tests for value equality.  Ignores casing.
   /// </summary>
   /// <param name="keyA">The first key.</param>
   /// <param name="keyB">The second key.</param>
   public static bool Equals(string? keyA, string? keyB) => string.Equals(keyA, keyB, StringComparison.OrdinalIgnoreCase);
}
