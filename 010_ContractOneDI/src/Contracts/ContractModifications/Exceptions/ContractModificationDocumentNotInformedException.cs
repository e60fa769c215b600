/*
 * Exception with a fixed, unlocalized message stating that a contract modification has no
 * document.
 */
namespace ContractOne.DI.Contracts.ContractModifications.Exceptions
{
    public class ContractModificationDocumentNotInformedException : System.Exception
    {
        public ContractModificationDocumentNotInformedException() : base("Documento não informado na alteração contratual.")
        {

        }
    }
}
