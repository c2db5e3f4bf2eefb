namespace Dalnonix.Cms.Preview1.Content.Models.Abstractions;

/// <summary>
/// Lets the owner of a writable model update when it was last changed.
/// </summary>
public interface IWritableChangeTrackable
{
    DateTimeOffset LastModified { get; set; }
}
