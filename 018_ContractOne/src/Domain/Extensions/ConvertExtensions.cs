using System;
using System.Globalization;

namespace ContractOne.Domain.Extensions;

/// <summary>
/// Converts a value read from the database or a form (boxed number, text, DBNull) to T.
/// </summary>
public static class ConvertExtensions
{
    /// <summary>
    /// Null, DBNull and blank text give default(T); enums take their name or number; text numbers
    /// are read in the invariant culture first, then in the current one.
    /// </summary>
    public static T To<T>(this object value)
    {
        if (value == null || value is DBNull) return default;
        if (value is T same) return same;

        var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        if (type == typeof(string)) return (T)(object)Convert.ToString(value, CultureInfo.InvariantCulture);
        if (value is string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return default;
            if (type.IsEnum) return (T)Enum.Parse(type, text.Trim(), true);
            if (type == typeof(bool)) return (T)(object)(text.Trim() == "1" || text.Trim().Equals("Y", StringComparison.OrdinalIgnoreCase) || text.Trim().Equals("true", StringComparison.OrdinalIgnoreCase));
            try { return (T)Convert.ChangeType(text.Trim(), type, CultureInfo.InvariantCulture); }
            catch (FormatException) { return (T)Convert.ChangeType(text.Trim(), type, CultureInfo.CurrentCulture); }
        }

        if (type.IsEnum) return (T)Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
        if (value is Enum) value = Convert.ToInt64(value, CultureInfo.InvariantCulture);
        return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }
}
