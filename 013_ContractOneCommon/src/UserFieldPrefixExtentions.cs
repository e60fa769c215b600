namespace ContractOne.Common
{
    public static class UserFieldPrefixExtentions
    {
        /// <summary>
        /// The ERP's name of a user-defined field: "U_" + the field's name.
        /// </summary>
        public static string PrefixUserField(this string name)
        {
            return "U_" + name;
        }
    }
}
