/*
 * Exception with a fixed Portuguese message, not passed through i18n, stating that no contract was
 * given.
 */
namespace ContractOne.DI.Contracts.ContractModifications.Exceptions
{
    public class ContractModificationContractNotProvidedException : System.Exception
    {
        public ContractModificationContractNotProvidedException() : base("Contrato não informado na alteração contratual.")
        {

        }
    }
}
