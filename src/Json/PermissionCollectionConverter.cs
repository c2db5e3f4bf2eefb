/*
 * Converts permission collections to a JSON object with optional inherited and inheritedFrom
 * entries and one nested object per principal type, mapping each principal name to an array of
 * ResourcePermission. Write groups identities by their Type; Read rebuilds each identity from the
 * group name and the principal name. ReadOnlyPermissionCollectionConverter delegates to
 * PermissionCollectionConverter, moving between IPermissionCollection and the writable class with
 * AsReadOnly and AsWritable.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.Json;

internal class ReadOnlyPermissionCollectionConverter : JsonConverter<IPermissionCollection>
{
    private readonly PermissionCollectionConverter _converter = new PermissionCollectionConverter();

    /// <inheritdoc />
    public override IPermissionCollection? Read(
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options)
    {
        return _converter.Read(ref reader, typeof(PermissionCollection), options)?.AsReadOnly();
    }

    /// <inheritdoc />
    public override void Write(
        Utf8JsonWriter writer,
        IPermissionCollection value,
        JsonSerializerOptions options)
    {
        _converter.Write(writer, value.AsWritable(), options);
    }
}

internal class PermissionCollectionConverter : JsonConverter<PermissionCollection>
{
    private const string InheritedPropertyName = "Inherited";
    private const string InheritedFromPropertyName = "InheritedFrom";

    /// <inheritdoc />
    public override PermissionCollection Read(
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options)
    {
        var permissions = new PermissionCollection();

        // Reading starts on the object's StartObject; nested groups are consumed whole by
        // Deserialize, so the first EndObject met here closes the outer object.
        while (reader.Read() && reader.TokenType != JsonTokenType.EndObject)
        {
            if (reader.TokenType != JsonTokenType.PropertyName)
            {
                continue;
            }

            var propertyName = reader.GetString();

            if (string.IsNullOrEmpty(propertyName))
            {
                continue;
            }

            // Names match case-insensitively, so the camelCase names Write produces are
            // recognized.
            if (StringComparer.OrdinalIgnoreCase.Equals(propertyName, InheritedPropertyName))
            {
                reader.Read();
                // A value of any other kind leaves Inherited unchanged.
                if(reader.TokenType is JsonTokenType.True or JsonTokenType.False)
                {
                    permissions.Inherited = reader.GetBoolean();
                }
            } else if (StringComparer.OrdinalIgnoreCase.Equals(propertyName, InheritedFromPropertyName))
            {
                reader.Read();
                if (reader.TokenType == JsonTokenType.String)
                {
                    permissions.InheritedFrom = reader.GetString();
                }
            }
            else
            {
                // Read the property name that identifies the principal type
                var typeValue = propertyName[..^1];
                // Dropping the last character undoes the plural added by Write, e.g. a group named
                // "groups" gives "group" before the explicit conversion.
                var identityType = (PermissionIdentityType)typeValue;

                // Steps from the property name onto the group object and leaves the reader on its
                // EndObject.
                var identifierValues =
                    JsonSerializer.Deserialize<Dictionary<string, ResourcePermission[]>>(ref reader, options);

                if (identifierValues == null)
                {
                    continue;
                }
                foreach (var (name, values) in identifierValues)
                {
                    permissions[new PermissionIdentity(name, identityType)] = values;
                }
            }
        }

        return permissions;
    }

    /// <inheritdoc />
    public override void Write(
        Utf8JsonWriter writer,
        PermissionCollection value,
        JsonSerializerOptions options)
    {
        writer.WriteStartObject();

        // An empty collection is written as {} unless Inherited is set, which keeps the inherited
        // flags.
        if (value.Count == 0 && !value.Inherited)
        {
            writer.WriteEndObject();
            return;
        }

        // Without a configured policy names are camelCased, e.g. "inherited" and "inheritedFrom".
        var namingPolicy = options.PropertyNamingPolicy ?? JsonNamingPolicy.CamelCase;

        // Under WhenWritingNull both entries are left out unless Inherited is true; a null
        // InheritedFrom is written as JSON null.
        if (value.Inherited  || options.DefaultIgnoreCondition != JsonIgnoreCondition.WhenWritingNull)
        {
            writer.WritePropertyName(namingPolicy.ConvertName(InheritedPropertyName));
            writer.WriteBooleanValue(value.Inherited);
            writer.WritePropertyName(namingPolicy.ConvertName(InheritedFromPropertyName));
            writer.WriteStringValue(value.InheritedFrom);
        }

        var principals = value.Keys.ToLookup(x => x.Type);

        foreach (var principalType in principals.Select(x => x.Key).Distinct())
        {
            // The type's text plus "s" goes through the naming policy, which Read reverses by
            // trimming the final character.
            writer.WritePropertyName(namingPolicy.ConvertName(principalType + "s"));
            writer.WriteStartObject();
            foreach (var id in principals[principalType])
            {
                // Principal names are written as they are, not through the naming policy.
                writer.WritePropertyName(id.Name);
                writer.WriteStartArray();

                foreach (var permission in value[id])
                {
                    JsonSerializer.Serialize(writer, permission, options);
                }

                writer.WriteEndArray();
            }

            writer.WriteEndObject();
        }

        writer.WriteEndObject();
    }
}
