/*
 * Extension helpers for null, zero and type checks, dot-based file name splitting and a company
 * country test, plus shared numeric constants.
 */
using System;

namespace ContractOne.Common.Verifications
{
    public static partial class Verify
    {
        public const int ZERO = 0;
        public const int INT_ONE = 1;
        public const int SIX_DECIMAL_PLACES = 6;
        public const int TWO_DECIMAL_PLACES = 2;
        public const int ONE_HUNDRED = 100;

        public static bool IsNull(this object obj)
        {
            return obj == null;
        }

        /// <summary>
        /// DBNull also counts as null here, as for a database column with no value.
        /// </summary>
        public static bool IsNullOrDbNull(this object obj)
        {
            return obj is DBNull || obj == null;
        }

        /// <summary>
        /// True for null, or for a string that lowercases to "null", such as "NULL"; any other type
        /// gives false.
        /// </summary>
        public static bool IsStringNull(this object value)
        {
            if (IsNull(value))
            {
                return true;
            }

            return value is string? value.ToString().ToLower() == "null" : false;
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Only int, decimal and string are handled: a zero int or decimal, or exactly "0" or
        /// "0.0", counts as zero, and null gives true; "0.00", or a zero double or long, gives
        /// false.
        /// </summary>
        public static bool IsNullOrZero(this object value)
        {
            if (value.IsNull())
            {
                return true;
            }

            if (value is int)
            {
                return ((int)value) == 0;
            }
            else if (value is decimal)
            {
                return ((decimal)value) == 0;
            }
            else if (value is string)
            {
                return (string)value == "0" || (string)value == "0.0";
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Maps true to 1 and false to 0.
        /// </summary>
        public static int SetIntIsTrueOrFalse(this bool value)
        {
            return value ? INT_ONE : ZERO;
        }

        public static bool IsGreaterThanZero(this decimal value)
        {
            return value > ZERO;
        }

        /// <summary>
        /// Rejects only the two extreme DateTime values, so an unset default(DateTime) fails.
        /// </summary>
        public static bool IsValidDate(this DateTime date)
        {
            return date > DateTime.MinValue && date < DateTime.MaxValue;
        }

        /// <summary>
        /// Compares the stored localization code exactly and case-sensitively with "BR".
        /// </summary>
        public static bool IsBrCompany()
        {
            var companyLocalizationCodeValue = _companyLocalizationCode;

            return "BR".Equals(companyLocalizationCodeValue);
        }

        /// <summary>
        /// Gives the boxed bool's own value, so false, null and non-bool values all give false.
        /// </summary>
        public static bool IsBool(this object value)
        {
            if (value.IsNull())
            {
                return false;
            }

            return value is bool ? (bool)value : false;
        }

        /// <summary>
        /// Takes the part after the first dot with a leading dot added, e.g. "report.pdf" gives
        /// ".pdf"; null gives "ERRO".
        /// </summary>
        public static string FileType(this object value)
        {
            if(value.IsNull())
            {
                return "ERRO";
            }

            var split = value.ToString().Split('.');
            return "." + split[1]; 

        }

        /// <summary>
        /// Takes the part before the first dot, e.g. "report.pdf" gives "report"; null gives
        /// "ERRO".
        /// </summary>
        public static string FileName(this object value)
        {
            if (value.IsNull())
            {
                return "ERRO";
            }

            var split = value.ToString().Split('.');
            return split[0];
        }

    }
}
