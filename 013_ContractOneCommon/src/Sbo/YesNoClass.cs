namespace ContractOne.Common.Sbo
{
    /// <summary>
    /// Converts between eYesNo and the "Y"/"N" text the ERP stores.
    /// </summary>
    public static class YesNoClass
    {
        public static string ToYesNoString(this eYesNo value)
        {
            return value == eYesNo.Yes ? "Y" : "N";
        }

        public static eYesNo ToYesNoEnum(string value)
        {
            return value == "Y" ? eYesNo.Yes : eYesNo.No;
        }
    }
}
