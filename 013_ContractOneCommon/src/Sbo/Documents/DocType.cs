using Obberel.UI;

namespace ContractOne.Common.Sbo.Documents
{
    /// <summary>
    /// Converts between the single-letter document type codes and eDocType.
    /// </summary>
    public static class DocType
    {
        private const string strItem = "I";
        private const string strService = "S";

        public static eDocType ToDocTypeEnum(this string pDocType)
        {
            switch (pDocType)
            {
                // Matching is case-sensitive, so "i" or a null code falls to eNone.
                case strItem:
                    return eDocType.eItem;

                case strService:
                    return eDocType.eService;

                default:
                    return eDocType.eNone;
            }
        }

        public static string ToDocTypeString(this eDocType pDocType)
        {
            switch (pDocType)
            {
                case eDocType.eItem:
                    return strItem;

                case eDocType.eService:
                    return strService;

                // eNone and any other value map to an empty code, so an unknown code round-trips
                // to "".
                default:
                    return "";
            }
        }
    }
}
