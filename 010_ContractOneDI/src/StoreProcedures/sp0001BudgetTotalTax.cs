/*
 * Hands spBudgetTotalTax and a one-item array holding sp0001BudgetTotalTax to the StoredProcedure
 * base; nothing else is declared.
 */
using Obberel.DI;

namespace ContractOne.DI.StoreProcedures
{
    public class sp0001BudgetTotalTax : StoredProcedure
    {
        /// <summary>
        /// Executa a Stored Procedure
        /// </summary>
        public sp0001BudgetTotalTax() : base("spBudgetTotalTax", new string[] { "sp0001BudgetTotalTax" })
        {

        }
    }
}
