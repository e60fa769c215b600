using Obberel.DI;

namespace ContractOne.DI.StoreProcedures
{
    /// <summary>
    /// Wrapper for the procedure named spBDITotal. The array holds the script key for this
    /// procedure.
    /// </summary>
    public class sp0001BDITotal : StoredProcedure
    {
        /// <summary>
        /// Executa a Stored Procedure
        /// </summary>
        public sp0001BDITotal() : base("spBDITotal", new string[] { "sp0001BDITotal" })
        {

        }
    }
}
