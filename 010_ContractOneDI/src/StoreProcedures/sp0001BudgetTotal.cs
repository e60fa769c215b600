using Obberel.DI;

namespace ContractOne.DI.StoreProcedures
{
    /// <summary>
    /// Wrapper that passes spBDITotal and the sp0001BDITotal script key to the base.
    /// </summary>
    public class sp0001BudgetTotal : StoredProcedure
    {
        /// <summary>
        /// Executa a Stored Procedure
        /// </summary>
        public sp0001BudgetTotal() : base("spBDITotal", new string[] { "sp0001BDITotal" })
        {

        }
    }
}
