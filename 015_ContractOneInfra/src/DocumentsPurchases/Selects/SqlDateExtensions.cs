namespace ContractOne.Infra.DocumentsPurchases.Selects
{
    /// <summary>
    /// SQL text helpers for the purchasing-document queries.
    /// </summary>
    internal static class SqlDateExtensions
    {
        /// <summary>
        /// The date part of a column expression, as SQL text; CAST ... AS DATE is read alike by both
        /// supported database engines.
        /// </summary>
        public static string ToDate(this string column) => $"CAST({column} AS DATE)";
    }
}
