/*
 * For the service additive of a contract modification: creates or fetches the additive for a
 * modification and contract, and creates or fetches its ContractModificationLine.
 */
using ContractOne.DI.Contracts.Additivies;

namespace ContractOne.DI.Contracts.ContractModifications.Factories
{
    public interface IContractModificationServiceAdditiveService
    {
        ContractAdditive CreateOrGetServiceAdditiveByModificationLine(ContractModification contractModification, Contract contract);
        ContractModificationLine CreateContractModificationLine(ContractAdditive additive);
        ContractModificationLine GetContractModificationLine(ContractAdditive additive);
    }
}
