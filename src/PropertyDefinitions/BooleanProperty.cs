using Dalnonix.Cms;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Defines a Boolean property value.
/// </summary>
[GenerateReadOnly]
public sealed partial class BooleanProperty : ContentTypeProperty, IBooleanProperty, IWritable
{
    /// <summary>
    /// Handles JSON deserialization for <see cref="BooleanProperty"/>.
    /// </summary>
    public BooleanProperty()
        : base(PropertyDataType.Boolean)
    {
    }
}
