namespace Obberel.DI.B1.Documents
{
    /// <summary>
    /// The status of a document or of a line. Callers name the closed status in several ways; the
    /// synonyms share its value.
    /// </summary>
    public enum eDocStatus
    {
        None = 0,
        Open = 1,
        Closed = 2,
        Prepared = 3,
        Close = Closed,
        CLOSED = Closed,
    }

    /// <summary>
    /// Converts between the single-letter status codes of the documents and eDocStatus, and names
    /// the statuses.
    /// </summary>
    public static class DocStatus
    {
        private const string strOpen = "O";
        private const string strClosed = "C";
        private const string strPrepared = "P";

        public static eDocStatus ToDocStatusEnum(string pDocStatus)
        {
            switch (pDocStatus)
            {
                case strOpen:
                    return eDocStatus.Open;
                case strClosed:
                    return eDocStatus.Closed;
                case strPrepared:
                    return eDocStatus.Prepared;
                default:
                    return eDocStatus.None;
            }
        }

        public static string ToDocStatusString(eDocStatus pDocStatus)
        {
            switch (pDocStatus)
            {
                case eDocStatus.Open:
                    return strOpen;
                case eDocStatus.Closed:
                    return strClosed;
                case eDocStatus.Prepared:
                    return strPrepared;
                default:
                    return "";
            }
        }

        public static string GetDocStatusName(eDocStatus pDocStatus)
        {
            switch (pDocStatus)
            {
                case eDocStatus.Open:
                    return "Aberto";
                case eDocStatus.Closed:
                    return "Fechado";
                case eDocStatus.Prepared:
                    return "Preparado";
                default:
                    return "Não Definido";
            }
        }
    }
}
