namespace Dalnonix.Cms.Preview1;

/// <summary>
/// Validation messages by member path; a key holds every message appended to it, in order.
/// </summary>
public sealed class ModelErrorDictionary : Dictionary<string, List<string>>
{
    public void Append(string key, string message)
    {
        if (!TryGetValue(key, out var messages))
        {
            this[key] = messages = [];
        }

        messages.Add(message);
    }
}
