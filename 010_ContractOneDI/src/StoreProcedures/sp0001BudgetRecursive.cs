/*
 * Passes the procedure name spBudgetRecursive and the single key sp0001BudgetRecursive to
 * StoredProcedure, adding no fields or methods.
 */
using Obberel.DI;

namespace ContractOne.DI.StoreProcedures
{
    public class sp0001BudgetRecursive : StoredProcedure
    {
        /// <summary>
        /// Executa a Stored Procedure
        /// </summary>
        public sp0001BudgetRecursive() : base("spBudgetRecursive", new string[] { "sp0001BudgetRecursive" })
        {

        }
    }
}
