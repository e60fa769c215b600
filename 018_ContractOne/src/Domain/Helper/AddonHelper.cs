/*
 * Prepends the fixed add-on prefix to a table name, so "Contracts" becomes "IV_C1_Contracts". Null
 * or empty input yields an empty string.
 */
#region Usings

using ContractOne.Domain.Extensions;

#endregion

namespace ContractOne.Domain.Helper
{
    public static class AddonHelper
    {
        private static string ADDON_PREFIX = "IV_C1_";

        public static string AddonPrefix(this string table)
        {
            if (string.IsNullOrEmpty(table)) { return string.Empty; }
            return ADDON_PREFIX + table;
        }
    }
}
