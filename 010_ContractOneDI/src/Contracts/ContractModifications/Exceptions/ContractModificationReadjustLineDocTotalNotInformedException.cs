/*
 * Exception with a fixed, unlocalized message stating that the readjust additive total of a
 * contract modification is missing.
 */
namespace ContractOne.DI.Contracts.ContractModifications.Exceptions
{
    public class ContractModificationReadjustLineDocTotalNotInformedException : System.Exception
    {
        public ContractModificationReadjustLineDocTotalNotInformedException() : base("Total do aditivo de reajuste não informado na alteração contratual.")
        {

        }
    }
}
