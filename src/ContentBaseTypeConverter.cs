/*
 * Lets ContentBaseType values pass through System.ComponentModel type conversion and
 * System.Text.Json as plain strings. The TypeConverter turns a string into a value with
 * ContentBaseType's explicit string conversion and turns a value back into a string with ToString.
 * It also offers the known values to designers as a fixed list. The JSON converter reads and
 * writes a JSON string, and maps the default value to and from JSON null.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models
{
    // This file was auto-generated.

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class ContentBaseTypeTypeConverter : TypeConverter
    {
        /// <summary>
        /// Built once from ContentBaseType.GetValues, in that order, with one more entry appended
        /// as an empty string; GetStandardValues wraps this same array on every call.
        /// </summary>
        private static readonly string[] StandardValues = ContentBaseType.GetValues().Select(v => v.ToString()).Append("").ToArray();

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

        public override bool GetStandardValuesSupported(ITypeDescriptorContext? context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext? context)
        {
            return new StandardValuesCollection(StandardValues);
        }

        public override object? ConvertFrom(ITypeDescriptorContext? context, CultureInfo? culture, object? value)
        {
            if (value is string str)
            {
                // Uses ContentBaseType's explicit string conversion; any source other than a
                // string goes to the base class handling.
                return (ContentBaseType)str;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object? ConvertTo(ITypeDescriptorContext? context, CultureInfo? culture, object? value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ContentBaseType typedValue)
            {
                return typedValue.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    internal class ContentBaseTypeJsonConverter : JsonConverter<ContentBaseType>
    {
        public override ContentBaseType Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            var str = reader.GetString();
            // A JSON null gives default, the same value Write turns back into null, so the default
            // value survives a round trip.
            return str == null ? default : (ContentBaseType)str;
        }

        public override void Write(
            Utf8JsonWriter writer,
            ContentBaseType value,
            JsonSerializerOptions options)
        {
            // DataMember does not support nullable values, so deal with default in JsonConverter
            if (value == default)
            {
                writer.WriteNullValue();
            }
            else
            {
                writer.WriteStringValue(value.ToString());
            }
        }
    }
}
