/*
 * Internal exception with a fixed, unlocalized message stating that the disagreement total of a
 * contract modification is missing.
 */
namespace ContractOne.DI.Contracts.ContractModifications.Exceptions
{
    internal class ContractModificationDisagreementLineDocTotalNotInformedException : System.Exception
    {
        public ContractModificationDisagreementLineDocTotalNotInformedException() : base("Total distratado não informado na alteração contratual.")
        {

        }
    }
}
