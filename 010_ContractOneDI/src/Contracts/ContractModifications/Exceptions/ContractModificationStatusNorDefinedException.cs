/*
 * Exception with a fixed, unlocalized message stating that a contract modification has no status
 * set.
 */
namespace ContractOne.DI.Contracts.ContractModifications.Exceptions
{
    public class ContractModificationStatusNorDefinedException : System.Exception
    {
        public ContractModificationStatusNorDefinedException() : base("Status na modificação de contrato não foi definido.")
        {

        }
    }
}
