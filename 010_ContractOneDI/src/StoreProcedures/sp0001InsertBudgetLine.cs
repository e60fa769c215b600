/*
 * Gives StoredProcedure the name spInsertBudgetLine plus the single entry sp0001InsertBudgetLine;
 * all behavior comes from the base class.
 */
using Obberel.DI;

namespace ContractOne.DI.StoreProcedures
{
    public class sp0001InsertBudgetLine : StoredProcedure
    {
        /// <summary>
        /// Executa a Stored Procedure
        /// </summary>
        public sp0001InsertBudgetLine() : base("spInsertBudgetLine", new string[] { "sp0001InsertBudgetLine" })
        {

        }
    }
}
