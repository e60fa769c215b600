/*
 * For the date additive of a contract modification: creates or fetches that additive for a
 * modification and contract, and creates or fetches the ContractModificationLine pointing at an
 * additive.
 */
using ContractOne.DI.Contracts.Additivies;

namespace ContractOne.DI.Contracts.ContractModifications.Factories
{
    public interface IContractModificationDateAdditiveService
    {
        ContractAdditive CreateOrGetDateAdditiveByModificationLine(ContractModification contractModification, Contract contract);
        ContractModificationLine CreateContractModificationLine(ContractAdditive additive);
        ContractModificationLine GetContractModificationLine(ContractAdditive additive);
    }
}
