namespace Dalnonix.Cms.Preview1;

/// <summary>
/// Thrown when a model fails validation; Errors lists the messages by member path.
/// </summary>
public class InvalidModelException(string message) : Exception(message)
{
    public ModelErrorDictionary Errors { get; set; } = new();

    public object? Model { get; set; }
}
