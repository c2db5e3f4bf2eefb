/*
 * Validates a whole object graph with DataAnnotations. Each object gets its attribute and
 * IValidatableObject checks, and then the walker descends into reference-type properties,
 * dictionary values and enumerable items. Errors from nested objects get member paths such as
 * Address.City, Items[0].Name or Map[en].Title. Validate wraps TryValidate and throws
 * InvalidModelException, which carries the errors grouped by member, with an optional prefix in
 * front of each path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Dalnonix.Cms.Preview1;
using Dalnonix.Cms.Preview1.Content.Models;

namespace Dalnonix.Cms;

internal sealed class ModelValidator
{
    internal const string GenericExceptionMessage = "The provided model contained multiple issues.";
    
    /// <summary>
    /// Matched by exact type, against both the declared property type and the runtime value type;
    /// these types are treated as leaves and never walked into.
    /// </summary>
    private static readonly HashSet<Type> NonRecursiveTypes = new()
    {
        typeof(string),
        typeof(Type),
        typeof(Uri),
        typeof(JsonElement),
        typeof(ContentPropertyDictionary)
    };
    
    public static void Validate(object model, IServiceProvider? serviceProvider = null, string memberPrefix = "")
    {
        if (!TryValidate(model, out var results, serviceProvider))
        {
            // A single result supplies the exception message directly; two or more results use the
            // generic message.
            var message = results.Count == 1 ? results[0].ErrorMessage : GenericExceptionMessage;
            throw new InvalidModelException(message!) { Errors = ToErrors(results, memberPrefix), Model = model };
        }
    }

    public static bool TryValidate(object model, out List<ValidationResult> results, IServiceProvider? serviceProvider = null)
    {
        results = [];
        return TryValidateRecursive(model, results, [], serviceProvider);
    }

    private static bool TryValidateRecursive(
        object model,
        List<ValidationResult> results,
        HashSet<object> visited,
        IServiceProvider? serviceProvider)
    {
        // The visited set stops cycles. It also means an object reached twice is validated and
        // reported only under its first path. The set uses the objects' own Equals, so distinct
        // but equal objects count as one.
        if (visited.Contains(model))
            return true;

        visited.Add(model);

        var isValid = TryValidateProperties(model, results, serviceProvider);

        // GetProperties also returns public static properties, but GetPropertyValue looks only at
        // instance members and yields null for them, so they are skipped.
        foreach (var property in model.GetType().GetProperties().Where(prop => prop.CanRead && prop.GetIndexParameters().Length == 0))
        {
            if (NonRecursiveTypes.Contains(property.PropertyType))
                continue;

            // Skip validation for value types (ints, bool, etc.)
            if (property.PropertyType.IsValueType)
                continue;

            var value = GetPropertyValue(model, property.Name);
            if (value is null)
                continue;

            var valueType = value.GetType();
            
            if (NonRecursiveTypes.Contains(valueType))
                continue;

            // Only dictionary values are walked, never keys. An error on Name inside the value
            // under key en of property Map becomes Map[en].Name.
            if (value is IDictionary dict)
            {
                foreach (DictionaryEntry entry in dict)
                {
                    if (entry.Value is null)
                        continue;

                    var entryType = entry.Value.GetType();
                    if (NonRecursiveTypes.Contains(entryType))
                        continue;

                    var entryErrors = new List<ValidationResult>();
                    if (!TryValidateRecursive(entry.Value, entryErrors, visited, serviceProvider))
                    {
                        var prefix = $"{property.Name}[{entry.Key}].";
                        isValid = false;
                        foreach (var error in entryErrors)
                        {
                            results.Add(new ValidationResult(error.ErrorMessage, error.MemberNames.Select(x => prefix + x)));
                        }
                    }
                }
            }
            else if (value is IEnumerable enumerable and not string)
            {
                // The index counts every item, including null or skipped ones, so it always
                // matches the item's position.
                var index = 0;
                foreach (var item in enumerable)
                {
                    if (item is not null)
                    {
                        var itemType = item.GetType();
                        if (!NonRecursiveTypes.Contains(itemType))
                        {
                            var itemErrors = new List<ValidationResult>();
                            if (!TryValidateRecursive(item, itemErrors, visited, serviceProvider))
                            {
                                var prefix = $"{property.Name}[{index}].";
                                isValid = false;
                                foreach (var error in itemErrors)
                                {
                                    results.Add(new ValidationResult(error.ErrorMessage, error.MemberNames.Select(x => prefix + x)));
                                }
                            }
                        }
                    }
                
                    index++;
                }
            }
            else
            {
                var valueErrors = new List<ValidationResult>();
                if (!TryValidateRecursive(value, valueErrors, visited, serviceProvider))
                {
                    isValid = false;
                    foreach (var error in valueErrors)
                    {
                        // Nested errors without member names stay without names, because the
                        // prefix is added only to names that exist.
                        results.Add(new ValidationResult(error.ErrorMessage, error.MemberNames.Select(x => property.Name + "." + x)));
                    }
                }
            }
        }

        return isValid;
    }

    private static bool TryValidateProperties(object obj, List<ValidationResult> results, IServiceProvider? serviceProvider)
    {
        var context = new ValidationContext(obj, serviceProvider, items: null);
        // With validateAllProperties true, every validation attribute is checked, not only
        // Required; IValidatableObject.Validate runs only when those attribute checks pass.
        return Validator.TryValidateObject(obj, context, results, validateAllProperties: true);
    }

    private static PropertyInfo? GetProperty(Type type, string name)
    {
        while (type is not null)
        {
            // Using DeclaredOnly while walking up from the runtime type finds the most-derived
            // declaration first. This avoids the ambiguous match that a single name lookup raises
            // when a derived class hides a property with new.
            var prop = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (prop is not null) return prop;

            type = type.BaseType!;
        }
        return null;
    }

    private static object? GetPropertyValue(object obj, string propertyName) =>
        GetProperty(obj.GetType(), propertyName)?.GetValue(obj, null);
    
    private static ModelErrorDictionary ToErrors(IEnumerable<ValidationResult> results, string memberPrefix = "")
    {
        var errors = new ModelErrorDictionary();
        // The prefix is normalized to end with a dot, so prefix model and member Items[0].Name
        // give model.Items[0].Name.
        if (memberPrefix.Length > 0 && !memberPrefix.EndsWith('.'))
        {
            memberPrefix += ".";
        }
        
        foreach (var result in results)
        {
            if (result.ErrorMessage is null)
                continue;

            // Object-level errors without member names are filed under the prefix without its dot,
            // or dropped when there is no prefix; results with a null message are always dropped.
            if (!result.MemberNames.Any())
            {
                if (memberPrefix.Length > 0)
                {
                    errors.Append(memberPrefix.TrimEnd('.'), result.ErrorMessage);
                }

                continue;
            }

            foreach (var memberName in result.MemberNames.Select(m => memberPrefix + m))
            {
                errors.Append(memberName, result.ErrorMessage);
            }
        }
        return errors;
    }
}
