/*
 * Exception with a fixed, unlocalized message stating that a contract modification line has no
 * document.
 */
namespace ContractOne.DI.Contracts.ContractModifications.Exceptions
{
    public class ContractModificationDocIdNotInformedOnLineException : System.Exception
    {
        public ContractModificationDocIdNotInformedOnLineException() : base("Documento não foi informado na linha da alteração contratual.")
        {

        }
    }
}
