namespace Dalnonix.Cms.Preview1.Content.Models.Json;

/// <summary>
/// Container for non-standard options used when serializing MVC models.
/// </summary>
public sealed class ContentSerializerOptions
{
    /// <summary>
    /// If true, the serialized object will be indented
    /// <para>The default value is false</para>
    /// </summary>
    public bool WriteIndented { get; set; }
}
