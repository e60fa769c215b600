/*
 * Small predicates that name common field checks.
 */
namespace ContractOne.Domain.Helper
{
    public static class ValidateFieldHelper
    {
        /// <summary>
        /// Also true for an empty string, not just null.
        /// </summary>
        public static bool IsNull(this string field)
        {
            return string.IsNullOrEmpty(field);
        }

        public static bool IsZero(this int number)
        {
            return number.Equals(0);
        }

        public static bool IsEquals(this object obj, object toCompare)
        {
            // Calls Equals on obj, so a null obj throws.
            return obj.Equals(toCompare);
        }

        /// <summary>
        /// True only when number is strictly below the limit, so 5 against 5 gives false.
        /// </summary>
        public static bool IsLength(this int number, int lenght)
        {
            return number < lenght;
        }
    }
}
