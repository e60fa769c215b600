/*
 * Hands spUpdatePriceBudgetLine and the single key sp0001UpdatePriceBudgetLine to StoredProcedure;
 * declares no parameters, fields or methods.
 */
using Obberel.DI;

namespace ContractOne.DI.StoreProcedures
{
    public class sp0001UpdatePriceBudgetLine : StoredProcedure
    {
        /// <summary>
        /// Executa a Stored Procedure
        /// </summary>
        public sp0001UpdatePriceBudgetLine() : base("spUpdatePriceBudgetLine", new string[] { "sp0001UpdatePriceBudgetLine" })
        {

        }
    }
}
