/*
 * Declares creating contract company sources for a contract and saving a temporary list of them
 * into that contract.
 */
namespace ContractOne.DI.Contracts.Services;

public interface IContractCompanySourceService
{
    List<ContractCompanySource> CreateCntCompSourcesBy(Contract contract);
    void SaveInContract(Contract contract, List<ContractCompanySource> objsTemps);
}
