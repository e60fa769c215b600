using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.Extensions;

/// <summary>
/// Conversions and null checks of values read from the database, forms and the ERP.
/// </summary>
public static class ConvertionsExtensions
{
    /// <summary>
    /// The common conversion: null, DBNull and blank text give default(T).
    /// </summary>
    public static T To<T>(this object value) => ContractOne.Common.Extentions.ConvertExtentions.To<T>(value);

    public static bool IsNullToBool(this bool value) => value;

    public static bool IsNullToBool(this bool? value) => value ?? false;

    /// <summary>
    /// Flags kept as numbers: any value other than zero is true.
    /// </summary>
    public static bool IsIntToBool(this int value) => value != 0;

    public static bool IsIntToBool(this int? value) => (value ?? 0) != 0;

    public static decimal IsNullDecimalToZero(this decimal value) => value;

    public static decimal IsNullDecimalToZero(this decimal? value) => value ?? 0;

    public static int IsNullIntToZero(this int value) => value;

    public static int IsNullIntToZero(this int? value) => value ?? 0;

    public static bool IsNullorEmpty(this string value) => string.IsNullOrEmpty(value);

    /// <summary>
    /// Null, DBNull and a numeric zero count as empty; any other object does not.
    /// </summary>
    public static bool IsZeroOrNull(this object value)
    {
        if (value == null || value is DBNull) return true;
        switch (value)
        {
            case int i: return i == 0;
            case long l: return l == 0;
            case short s: return s == 0;
            case decimal m: return m == 0;
            case double d: return d == 0;
            default: return false;
        }
    }

    public static bool IsEmpty<T>(this IEnumerable<T> items) => items == null || !items.Any();

    public static bool IsNullOrEmpty<T>(this IEnumerable<T> items) => items == null || !items.Any();

}
