using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace ContractOne.Common.Extentions
{
    /// <summary>
    /// Converts a value read from the database, a form or the ERP (boxed number, text, DBNull) to
    /// the type the caller needs, and numbers to the text the ERP's XML import reads.
    /// </summary>
    public static class ConvertExtentions
    {
        /// <summary>
        /// Null, DBNull and blank text give default(T); enums take their name or number; text
        /// numbers are read in the invariant culture first, then in the current one; text that is no number gives
        /// default(T) (the user-field screen reads every description typed as a number).
        /// </summary>
        /// <remarks>
        /// The unused params array makes this the weaker overload: a file that also imports the
        /// framework's Obberel.Framework.To&lt;T&gt; gets that one instead of an ambiguity.
        /// </remarks>
        public static T To<T>(this object value, params object[] unused)
        {
            if (value == null || value is DBNull) return default;
            if (value is T same) return same;

            var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type == typeof(string)) return (T)(object)Convert.ToString(value, CultureInfo.InvariantCulture);
            if (value is string text)
            {
                text = text.Trim();
                if (text.Length == 0) return default;
                if (type.IsEnum) return (T)Enum.Parse(type, text, true);
                if (type == typeof(bool)) return (T)(object)(text == "1" || text.Equals("Y", StringComparison.OrdinalIgnoreCase) || text.Equals("true", StringComparison.OrdinalIgnoreCase));
                try { return (T)Convert.ChangeType(text, type, CultureInfo.InvariantCulture); }
                catch (FormatException) { }
                try { return (T)Convert.ChangeType(text, type, CultureInfo.CurrentCulture); }
                catch (FormatException) { return default; }
            }

            if (type.IsEnum) return (T)Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            if (value is Enum) value = Convert.ToInt64(value, CultureInfo.InvariantCulture);
            return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Null or no items; weaker than the framework's IsEmpty in the same way as To.
        /// </summary>
        public static bool IsEmpty<T>(this IEnumerable<T> items, params object[] unused)
        {
            return items == null || !items.Any();
        }

        /// <summary>
        /// Invariant culture keeps "." as the decimal separator the XML import expects.
        /// </summary>
        public static string ConvertToDecimalXml(this decimal num, params object[] unused)
        {
            return num.ToString(CultureInfo.InvariantCulture);
        }

        public static string ConvertToDecimalXml(this double num, params object[] unused)
        {
            return num.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The value's [Description] text, else its name (the number for a value the enum does not
        /// declare).
        /// </summary>
        public static string GetEnumDescription<T>(this T value) where T : Enum
        {
            var field = value.GetType().GetField(value.ToString());
            var description = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            return description?.Description ?? value.ToString();
        }
    }
}
