/*
 * Serializes enumeration settings as an object whose values array holds {value, displayName}
 * items. The factory accepts generic types assignable to IEnumerationSettings and picks a
 * converter by generic definition and first type argument. ReadOnlyEnumerationsSettingsConverter
 * delegates to EnumerationsSettingsConverter, moving between the interface and the writable class
 * with AsReadOnly and AsWritable. Only string, int and double values are read or written.
 */
using Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.Json;

/// <inheritdoc />
internal class EnumerationsSettingsConverterFactory : JsonConverterFactory
{
    /// <inheritdoc />
    public override bool CanConvert(Type typeToConvert)
    {
        // Checked first because CreateConverter reads the first generic argument; a type that is
        // not generic is refused even when it implements IEnumerationSettings.
        if (!typeToConvert.IsGenericType)
        {
            return false;
        }

        return typeof(IEnumerationSettings).IsAssignableFrom(typeToConvert);
    }

    /// <inheritdoc />
    public override JsonConverter? CreateConverter(Type typeToConvert, JsonSerializerOptions options)
    {
        var valueType = typeToConvert.GetGenericArguments()[0] ?? throw new NotSupportedException($"The {nameof(EnumerationsSettingsConverterFactory)} can only be used on EnumerationsSettings classes");
        var definitionType = typeToConvert.GetGenericTypeDefinition();

        // Only the exact EnumerationSettings<> definition gets the writable converter; e.g.
        // EnumerationSettings<int> yields EnumerationsSettingsConverter<int>, while any other
        // matching generic type, including the interface, gets the read-only one.
        if (definitionType == typeof(EnumerationSettings<>))
        {
            return (JsonConverter?)Activator.CreateInstance(typeof(EnumerationsSettingsConverter<>).MakeGenericType(valueType));
        }
        else
        {
            return (JsonConverter?)Activator.CreateInstance(typeof(ReadOnlyEnumerationsSettingsConverter<>).MakeGenericType(valueType));
        }
    }

}

internal class ReadOnlyEnumerationsSettingsConverter<TValue> : JsonConverter<IEnumerationSettings<TValue>>
{
    private readonly EnumerationsSettingsConverter<TValue> _converter = new EnumerationsSettingsConverter<TValue>();

    /// <inheritdoc />
    public override IEnumerationSettings<TValue>? Read(
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options)
    {
        // Converts through the writable class and wraps the result; a null result stays null.
        return _converter.Read(ref reader, typeof(EnumerationSettings<TValue>), options)?.AsReadOnly();
    }

    /// <inheritdoc />
    public override void Write(
        Utf8JsonWriter writer,
        IEnumerationSettings<TValue> value,
        JsonSerializerOptions options)
    {
        _converter.Write(writer, value.AsWritable(), options);
    }
}

internal class EnumerationsSettingsConverter<TValue> : JsonConverter<EnumerationSettings<TValue>>
{
    /// <inheritdoc />
    public override EnumerationSettings<TValue>? Read(
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options)
    {
        // The reader enters on the object's StartObject; this steps to its first property, or to
        // EndObject for {}, where Skip does nothing and null is returned.
        reader.Read();
        if (reader.TokenType != JsonTokenType.PropertyName)
        {
            reader.Skip();
            return null;
        }

        var propertyName = reader.GetString();

        // Only a first property named values, in any casing, is read; otherwise the rest of the
        // object is skipped and null returned.
        if (!"values".Equals(propertyName, StringComparison.OrdinalIgnoreCase))
        {
            SkipToEndObject(ref reader);
            return null;
        }

        // Deserialize steps from the property name onto the array and leaves the reader on its
        // EndArray.
        var values = JsonSerializer.Deserialize<List<JsonElement>>(ref reader, options);
        // Moves past any properties after the array onto the EndObject, so the reader ends on the
        // token the serializer expects.
        reader.Read();
        SkipToEndObject(ref reader);

        if (values == null)
        {
            return null;
        }

        var settings = new EnumerationSettings<TValue>();
        foreach (var item in values)
        {
            object? value = null;
            // Only string, int and double values are extracted; for any other TValue every item is
            // skipped. GetProperty throws when an item lacks value or displayName, and a JSON null
            // string value is skipped.
            if (typeof(TValue) == typeof(string))
            {
                value = item.GetProperty("value").GetString();
            }
            else if (typeof(TValue) == typeof(int))
            {
                value = item.GetProperty("value").GetInt32();
            }
            else if (typeof(TValue) == typeof(double))
            {
                value = item.GetProperty("value").GetDouble();
            }

            if (value == null)
            {
                continue;
            }

            var displayName = item.GetProperty("displayName").GetString();

            // A null displayName is stored as an empty string.
            settings.Values.Add((TValue)value, displayName ?? string.Empty);
        }

        return settings;
    }

    /// <summary>
    /// From a property name, skips each remaining property with its value up to the object's EndObject.
    /// </summary>
    private static void SkipToEndObject(ref Utf8JsonReader reader)
    {
        // Each pass skips one property's value, ending on its last token, then Read moves to the
        // next property name or to the EndObject that ends the loop.
        while (reader.TokenType == JsonTokenType.PropertyName)
        {
            reader.Skip();
            reader.Read();
        }
    }

    /// <inheritdoc />
    public override void Write(
        Utf8JsonWriter writer,
        EnumerationSettings<TValue> value,
        JsonSerializerOptions options)
    {
        writer.WriteStartObject();
        writer.WriteStartArray("values");
        // When none of the cases match, an empty values array is written.
        switch (value)
        {
            case IEnumerationSettings<string> stringEnumSettings:
                {
                    foreach (var enumItem in stringEnumSettings.Values)
                    {
                        writer.WriteStartObject();
                        // Property names are literal rather than passed through the naming policy,
                        // matching the names Read looks up.
                        writer.WriteString("value", enumItem.Key);
                        writer.WriteString("displayName", enumItem.Value);
                        writer.WriteEndObject();
                    }
                    break;
                }
            case IEnumerationSettings<int> intEnumSettings:
                {
                    foreach (var enumItem in intEnumSettings.Values)
                    {
                        writer.WriteStartObject();
                        writer.WriteNumber("value", enumItem.Key);
                        writer.WriteString("displayName", enumItem.Value);
                        writer.WriteEndObject();
                    }
                    break;
                }
            case IEnumerationSettings<double> doubleEnumSettings:
                {
                    foreach (var enumItem in doubleEnumSettings.Values)
                    {
                        writer.WriteStartObject();
                        writer.WriteNumber("value", enumItem.Key);
                        writer.WriteString("displayName", enumItem.Value);
                        writer.WriteEndObject();
                    }
                    break;
                }
        }
        writer.WriteEndArray();
        writer.WriteEndObject();
    }
}
