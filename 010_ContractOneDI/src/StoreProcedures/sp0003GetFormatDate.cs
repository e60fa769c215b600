/*
 * Passes GetFormatDate, without the sp prefix the other wrappers use, and the key
 * sp0003GetFormatDate to StoredProcedure.
 */
using Obberel.DI;

namespace ContractOne.DI.StoreProcedures
{
    public class sp0003GetFormatDate : StoredProcedure
    {
        /// <summary>
        /// Executa a Stored Procedure
        /// </summary>
        public sp0003GetFormatDate() : base("GetFormatDate", new string[] { "sp0003GetFormatDate" })
        {

        }
    }
}
