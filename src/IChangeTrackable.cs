namespace Dalnonix.Cms.Preview1.Content.Models;

/// <summary>
/// A model that records when it was last changed.
/// </summary>
public interface IChangeTrackable
{
    DateTimeOffset LastModified { get; }
}
