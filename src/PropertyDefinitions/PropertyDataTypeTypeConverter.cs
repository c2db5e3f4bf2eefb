/*
 * Lets the component-model editing layer turn PropertyDataType values into strings and back, and
 * offer a dropdown holding every value from PropertyDataType.GetValues plus an empty entry. Both
 * conversion directions handle strings only and pass any other type to the base TypeConverter.
 */
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// A type converter that supplies the dropdown values when selecting a property data type.
/// </summary>
internal class PropertyDataTypeTypeConverter : TypeConverter
{
    /// <summary>
    /// Built once when the type is first used; the trailing empty string gives the dropdown a blank
    /// choice.
    /// </summary>
    private static readonly string[] StandardValues = PropertyDataType.GetValues()
        .Select(v => v.ToString()).Append(string.Empty)
        .ToArray();

    public override bool CanConvertFrom(ITypeDescriptorContext? context, Type sourceType)
    {
        if (sourceType == typeof(string))
        {
            return true;
        }

        return base.CanConvertFrom(context, sourceType);
    }

    public override bool CanConvertTo(ITypeDescriptorContext? context, Type? destinationType)
    {
        if (destinationType == typeof(string))
        {
            return true;
        }

        return base.CanConvertTo(context, destinationType);
    }

    /// <summary>
    /// Returning true makes the editor ask GetStandardValues for the StandardValues array as its
    /// list of choices.
    /// </summary>
    public override bool GetStandardValuesSupported(ITypeDescriptorContext? context) => true;

    public override StandardValuesCollection GetStandardValues(
        ITypeDescriptorContext? context) =>
        new StandardValuesCollection(StandardValues);

    public override object? ConvertFrom(ITypeDescriptorContext? context, CultureInfo? culture, object? value)
    {
        if (value is string stringValue)
        {
            // Relies on PropertyDataType's explicit conversion from string.
            return (PropertyDataType)stringValue;
        }
        return base.ConvertFrom(context, culture, value);
    }

    public override object? ConvertTo(ITypeDescriptorContext? context, CultureInfo? culture, object? value, Type? destinationType)
    {
        if (destinationType == typeof(string) && value is PropertyDataType propertyDataType)
        {
            return propertyDataType.ToString();
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
