/*
 * Static guards that throw a plain Exception carrying the caller's message when a string is blank,
 * is not an int, or has a trimmed length out of range.
 */
using System;

namespace ContractOne.DI.Helpers.Validations
{
    public static class AssertionConcern
    {
        public static void AssertIsNumericInt(string value, string message)
        {
            if (!IsNumericInt(value))
                throw new Exception(message);

        }

        public static void AssertNotIsEmptyOrWhiteSpace(string value, string message)
        {
            if (string.IsNullOrWhiteSpace(value))
                throw new Exception(message);

        }

        /// <summary>
        /// int.TryParse returns false for null, for "12.5", and for values beyond the int range
        /// such as "2147483648".
        /// </summary>
        public static bool IsNumericInt(string value)
        {
            int num;
            return int.TryParse(value, out num);
        }

        /// <summary>
        /// A null or empty value counts as length 0, and the length is taken after Trim, so "  ab
        /// " counts as 2.
        /// </summary>
        public static void AssertLength(string value, int maximum, string message)
        {
            if (string.IsNullOrEmpty(value))
                value = string.Empty;

            var length = value.Trim().Length;
            if (length > maximum)
                throw new Exception(message);
        }

        public static void AssertLength(string value, int minimum, int maximum, string message)
        {
            if (string.IsNullOrEmpty(value))
                value = string.Empty;

            var length = value.Trim().Length;
            // Both bounds are inclusive; with minimum 1 and maximum 3, "" (0) and "abcd" (4)
            // throw.
            if (length < minimum || length > maximum)
                throw new Exception(message);
        }
    }
}
