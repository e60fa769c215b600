/*
 * Rewrites T-SQL text into a HANA form by plain, case-sensitive text replacement, and checks a
 * string for certain codes in parentheses. ToHana runs four private rewrites and then the public
 * ReplaceWithNoLock in a fixed order, and only when the connection reports HANA.
 */
using System;
using Obberel.DI;

namespace ContractOne.Common.Extentions
{
    public static partial class Helpers
    {
        /// <summary>
        /// True only when (91) or (92) appears together with one of (10), (11) or (17), anywhere in
        /// the text; a null value throws NullReferenceException.
        /// </summary>
        public static bool IsEan128(this string value)
        {
            return (value.Contains("(91)") || value.Contains("(92)")) && (value.Contains("(10)") || value.Contains("(11)") ||
                   value.Contains("(17)"));
        }

        public static string ToHana(this string value)
        {
            if (!Connection.Instance.IsHana) return value;

            // Example: DATEDIFF(DAY, CONVERT(DATE, x, 101), GETDATE()) becomes DAYS_BETWEEN( x,
            // GETDATE()) after the date-diff step and DAYS_BETWEEN( x, CURRENT_DATE) after the
            // getdate step.
            var sqlWithoutIsNull = ReplaceIsNull(value);
            var sqlWithoutDateDiff = ReplaceDateDiff(sqlWithoutIsNull);
            var sqlWithoutGetDate = ReplaceGetDate(sqlWithoutDateDiff);
            var sqlWithoutSymbols = ReplaceSymbols(sqlWithoutGetDate);
            var sqlWithoutWithNolockHana = ReplaceWithNoLock(sqlWithoutSymbols);

            return sqlWithoutWithNolockHana;
        }

        private static string ReplaceSymbols(string sqlWithoutGetDate)
        {
            // Brackets become double quotes and a doubled dot becomes one, so [dbo]..[T] turns
            // into "dbo"."T".
            return sqlWithoutGetDate.Replace("[", "\"").Replace("]", "\"").Replace("..", ".");
        }

        private static string ReplaceGetDate(string sqlWithoutDateDiff)
        {
            return sqlWithoutDateDiff.Replace("getdate()", "CURRENT_DATE")
                .Replace("GetDate()", "CURRENT_DATE")
                .Replace("GETDATE()", "CURRENT_DATE");
        }

        private static string ReplaceDateDiff(string sqlWithoutIsNull)
        {
            return sqlWithoutIsNull.Replace("DATEDIFF(DAY,", "DAYS_BETWEEN(")
                .Replace("datediff(day,", "DAYS_BETWEEN(")
                .Replace("CONVERT(DATETIME, ", "")
                .Replace("CONVERT(DATE, ", "")
                .Replace(", 126)", "")
                .Replace(", 101)", "");
        }

        /// <summary>
        /// Only these four spellings match; other casings such as ISNull pass through unchanged.
        /// </summary>
        private static string ReplaceIsNull(string value)
        {
            return value.Replace("isnull", "IFNULL")
                .Replace("IsNull", "IFNULL")
                .Replace("Isnull", "IFNULL")
                .Replace("ISNULL", "IFNULL");
        }

        /// <summary>
        /// Public and unconditional, so a direct call strips the hint whatever the database; only
        /// these two exact spacings are removed.
        /// </summary>
        public static string ReplaceWithNoLock(this string value)
        {
            var newValue = value.Replace("WITH(NOLOCK)", "").Replace("WITH (NOLOCK)", "");

            return newValue;
        }
    }
}
