/*
 * Maps the ERP's one-letter document status to eDocStatus and back: "O" is Open and "C" is Closed.
 */
namespace ContractOne.Common.Sbo.Documents
{
    /// <summary>
    /// Converts between the single-letter document status codes and eDocStatus.
    /// </summary>
    public static class DocStatus
    {
        private const string strOpen = "O";
        private const string strClosed = "C";

        public static eDocStatus ToDocStatusEnum(this string pDocStatus)
        {
            // The match is exact and case-sensitive, so "o", null or any other text gives
            // eDocStatus.None.
            switch (pDocStatus)
            {
                case strOpen:
                    return eDocStatus.Open;

                case strClosed:
                    return eDocStatus.Closed;

                default:
                    return eDocStatus.None;
            }
        }

        public static string ToDocStatusString(this eDocStatus pDocStatus)
        {
            switch (pDocStatus)
            {
                case eDocStatus.Open:
                    return strOpen;

                case eDocStatus.Closed:
                    return strClosed;

                default:
                    return "";
            }
        }
    }
}
