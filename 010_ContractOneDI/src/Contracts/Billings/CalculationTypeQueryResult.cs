/*
 * Holds the outcome of one calculation query: returned table, final query text, base value and
 * total.
 */
using System.Data;

namespace ContractOne.DI.Contracts.Billings
{
    public class CalculationTypeQueryResult
    {
        public DataTable Table { get; set; }
        public string QueryFinal { get; set; }
        public decimal BaseValue { get; set; }
        public decimal Total { get; set; }
    }
}
