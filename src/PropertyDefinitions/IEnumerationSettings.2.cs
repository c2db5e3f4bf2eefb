namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Holds enumeration values keyed by string.
/// </summary>
public interface IEnumerationSettings
{
    public IReadOnlyDictionary<string, string>? StringValues { get; }
}
