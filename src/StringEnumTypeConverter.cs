/*
 * A TypeConverter base for string-backed enumeration structs, with one sealed converter per
 * enumeration below. Each subclass passes in the enumeration's known values and a conversion from
 * string. The base turns the known values into the standard list that designers and parsers offer,
 * and converts between strings and values in both directions.
 */
using System.ComponentModel;
using System.Globalization;

namespace Dalnonix.Cms.Preview1.Content.Models;

/// <summary>
/// Converts a string-valued enumeration to and from its string, as ContentBaseTypeTypeConverter
/// does: any string is accepted, and the standard values are the known ones plus the empty string.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
internal abstract class StringEnumTypeConverter<T>(IEnumerable<T> values, Func<string, T> fromString) : TypeConverter
    where T : struct
{
    /// <summary>
    /// Built once per converter instance; for example, known values A and B give the standard list
    /// A, B and the empty string.
    /// </summary>
    private readonly string[] _standardValues = values.Select(v => v.ToString()!).Append("").ToArray();

    public override bool CanConvertFrom(ITypeDescriptorContext? context, Type sourceType) =>
        sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

    public override bool CanConvertTo(ITypeDescriptorContext? context, Type? destinationType) =>
        destinationType == typeof(string) || base.CanConvertTo(context, destinationType);

    /// <summary>
    /// The standard values are offered but not exclusive, so strings outside the list still
    /// convert.
    /// </summary>
    public override bool GetStandardValuesSupported(ITypeDescriptorContext? context) => true;

    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext? context) => new(_standardValues);

    /// <summary>
    /// Any string, known or not, goes to fromString. Other source types fall through to
    /// TypeConverter, which throws for values it cannot convert.
    /// </summary>
    public override object? ConvertFrom(ITypeDescriptorContext? context, CultureInfo? culture, object? value) =>
        value is string str ? fromString(str) : base.ConvertFrom(context, culture, value!);

    /// <summary>
    /// Only a T going to string is handled here; a null value or another target type goes to the
    /// base converter.
    /// </summary>
    public override object? ConvertTo(ITypeDescriptorContext? context, CultureInfo? culture, object? value, Type destinationType) =>
        destinationType == typeof(string) && value is T typedValue
            ? typedValue.ToString()
            : base.ConvertTo(context, culture, value, destinationType);
}

/// <summary>
/// Each converter turns strings into its enumeration through that enumeration's explicit cast from
/// string.
/// </summary>
internal sealed class ContentTypeFeatureTypeConverter() : StringEnumTypeConverter<ContentTypeFeature>(ContentTypeFeature.GetValues(), v => (ContentTypeFeature)v);

internal sealed class ContentTypeUsageTypeConverter() : StringEnumTypeConverter<ContentTypeUsage>(ContentTypeUsage.GetValues(), v => (ContentTypeUsage)v);

internal sealed class LocaleStatusTypeConverter() : StringEnumTypeConverter<LocaleStatus>(LocaleStatus.GetValues(), v => (LocaleStatus)v);

internal sealed class PackageJobStatusTypeConverter() : StringEnumTypeConverter<PackageJobStatus>(PackageJobStatus.GetValues(), v => (PackageJobStatus)v);

internal sealed class PermissionIdentityTypeTypeConverter() : StringEnumTypeConverter<PermissionIdentityType>(PermissionIdentityType.GetValues(), v => (PermissionIdentityType)v);

internal sealed class ResourcePermissionTypeConverter() : StringEnumTypeConverter<ResourcePermission>(ResourcePermission.GetValues(), v => (ResourcePermission)v);

internal sealed class VersionStatusTypeConverter() : StringEnumTypeConverter<VersionStatus>(VersionStatus.GetValues(), v => (VersionStatus)v);
