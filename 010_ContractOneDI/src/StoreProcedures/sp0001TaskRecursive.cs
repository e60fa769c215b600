/*
 * Passes spTaskRecursive and a one-entry array, sp0001TaskRecursive, to the base StoredProcedure
 * constructor; declares no members of its own.
 */
using Obberel.DI;

namespace ContractOne.DI.StoreProcedures
{
    public class sp0001TaskRecursive : StoredProcedure
    {
        /// <summary>
        /// Executa a Stored Procedure
        /// </summary>
        public sp0001TaskRecursive() : base("spTaskRecursive", new string[] { "sp0001TaskRecursive" })
        {

        }
    }
}
