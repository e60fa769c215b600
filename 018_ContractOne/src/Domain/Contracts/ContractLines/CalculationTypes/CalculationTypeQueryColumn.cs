/*
 * Turns a calculation-type query template into runnable text by replacing its placeholder tokens
 * with this object's contract, line and date values. Set the five properties first, then call
 * ReplaceParameters. QueryResultColumns names the columns the query result is read from.
 */
using System;

namespace ContractOne.Domain.Contracts.ContractLines.CalculationTypes
{
    public class CalculationTypeQueryColumn
    {
        public struct QueryColumns
        {
            public static readonly string ContractId = "@contract_id";
            public static readonly string ContractLineId = "@contract_line_id";
            public static readonly string DueDate = "@due_date";
            public static readonly string InitialReferenceDate = "@initial_reference_date";
            public static readonly string FinalReferenceDate = "@final_reference_date";
        }

        public struct QueryResultColumns
        {
            public static readonly string BaseValue = "base_value";
            public static readonly string Total = "total";
        }

        public int ContractId { get; set; }
        public int ContractLineId { get; set; }
        public DateTime DueDate { get; set; }
        public DateTime InitialReferenceDate { get; set; }
        public DateTime FinalReferenceDate { get; set; }

        /// <summary>
        /// Every occurrence of each token is replaced. Ids are inserted as plain integers, and
        /// dates as quoted yyyy-MM-dd literals with the time dropped. A token that is absent from
        /// the template leaves the text unchanged.
        /// </summary>
        public string ReplaceParameters(string query)
        {
            return query
                .Replace(QueryColumns.ContractId, ContractId.ToString())
                .Replace(QueryColumns.ContractLineId, ContractLineId.ToString())
                .Replace(QueryColumns.DueDate, $"'{DueDate:yyyy-MM-dd}'")
                .Replace(QueryColumns.InitialReferenceDate, $"'{InitialReferenceDate:yyyy-MM-dd}'")
                .Replace(QueryColumns.FinalReferenceDate, $"'{FinalReferenceDate:yyyy-MM-dd}'");
        }
    }
}
