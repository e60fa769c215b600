/*
 * Adds or strips the "U_" prefix on user field names; null or empty input gives an empty string.
 */
#region Usings

using ContractOne.Domain.Extensions;

#endregion

namespace ContractOne.Domain.Helper
{
    public static class UserFieldHelper
    {
        public static string UserFieldPrefix(this string userField)
        {
            if (string.IsNullOrEmpty(userField)) { return string.Empty; }
            return "U_" + userField;
        }

        public static string UserFieldRemovePrefix(this string userField)
        {
            if (string.IsNullOrEmpty(userField)) { return string.Empty; }

            // Only a leading prefix is removed: "U_Code" gives "Code", and "Code" stays unchanged.
            return userField.StartsWith("U_") ? userField[2..] : userField;
        }
    }
}
