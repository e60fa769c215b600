namespace Obberel.DI.B1
{
    /// <summary>
    /// The ERP's yes/no flag, stored as "Y"/"N". Callers name the values in several ways; the
    /// synonyms share the value they name.
    /// </summary>
    public enum eYesNo
    {
        No = 0,
        Yes = 1,
        BYes = Yes,
        N = No,
        SAP_Yes = Yes,
        Y = Yes,
        cYes = Yes,
        eYes = Yes,
        eYesNo_No = No,
        eYesNo_Yes = Yes,
        nTYes = Yes,
        no = No,
        tNO = No,
        tNo = No,
        tYES = Yes,
        tYes = Yes,
        yY = Yes,
        yYes = Yes,
        yes = Yes,
        ynYes = Yes,
        All = 2,
        None = 3,
        Undefined = 4,
        dontCare = 5,
        ePrices = 6,
        yInactive = 7,
    }

    public static class YesNoClass
    {
        public const eYesNo Yes = eYesNo.Yes;
        public const eYesNo No = eYesNo.No;

        /// <summary>
        /// "Y" for yes, "N" for anything else.
        /// </summary>
        public static string ToYesNoString(this eYesNo value)
        {
            return value == eYesNo.Yes ? "Y" : "N";
        }

        public static string ToYesNoString(bool value)
        {
            return value ? "Y" : "N";
        }

        /// <summary>
        /// Yes for "Y" (any case), No for anything else.
        /// </summary>
        public static eYesNo ToYesNoEnum(string value)
        {
            return string.Equals(value?.Trim(), "Y", System.StringComparison.OrdinalIgnoreCase) ? eYesNo.Yes : eYesNo.No;
        }

        public static eYesNo ToYesNoEnum(bool value)
        {
            return value ? eYesNo.Yes : eYesNo.No;
        }
    }
}
