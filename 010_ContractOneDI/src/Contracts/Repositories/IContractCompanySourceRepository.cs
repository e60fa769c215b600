/*
 * Declares the read of all contract company sources for one contract id.
 */
namespace ContractOne.DI.Contracts.Repositories;

public interface IContractCompanySourceRepository
{
    List<ContractCompanySource> GetByContractId(int contractId);
}
