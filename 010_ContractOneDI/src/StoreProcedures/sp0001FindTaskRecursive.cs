/*
 * Supplies spFindTaskRecursive and a one-element array with sp0001FindTaskRecursive to the
 * StoredProcedure constructor; declares no parameters.
 */
using Obberel.DI;

namespace ContractOne.DI.StoreProcedures
{
    public class sp0001FindTaskRecursive : StoredProcedure
    {
        /// <summary>
        /// Executa a Stored Procedure
        /// </summary>
        public sp0001FindTaskRecursive() : base("spFindTaskRecursive", new string[] { "sp0001FindTaskRecursive" })
        {

        }
    }
}
