/*
 * Adds a JSON converter unless the list already holds one of exactly the same runtime type; a
 * subclass counts as a different type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Json;

internal static class JsonConvertersExtensions
{
    public static void TryAdd(this IList<JsonConverter> list, JsonConverter converter)
    {
        ArgumentNullException.ThrowIfNull(list);
        ArgumentNullException.ThrowIfNull(converter);

        if (list.All(x => x.GetType() != converter.GetType()))
        {
            list.Add(converter);
        }
    }
}
