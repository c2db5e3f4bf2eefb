namespace Dalnonix.Cms.Preview1.Content.Models;

/// <summary>
/// Describes a content instance enabled locale.
/// </summary>
/// <param name="DisplayName">Display name of the locale.</param>
public record ContentLocaleInfo(string DisplayName = "")
{
   /// <summary>
   /// The local display name.
   /// </summary>
   public string DisplayName { get; init; } = DisplayName;

   /// <summary>
   /// The default status of a new locale
   /// </summary>
   public LocaleStatus Status { get; init; } = LocaleStatus.Draft;
}
