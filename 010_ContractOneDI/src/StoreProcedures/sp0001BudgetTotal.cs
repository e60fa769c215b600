using Obberel.DI;

namespace ContractOne.DI.StoreProcedures
{
    /// <summary>
    /// Wrapper that passes spBudgetTotal and the sp0001BudgetTotal script key to the base.
    /// </summary>
    public class sp0001BudgetTotal : StoredProcedure
    {
        /// <summary>
        /// Executa a Stored Procedure
        /// </summary>
        public sp0001BudgetTotal() : base("spBudgetTotal", new string[] { "sp0001BudgetTotal" })
        {

        }
    }
}
