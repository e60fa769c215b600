/*
 * Storage contract for contract line balances: fetch by id, fetch the last balance of a contract
 * line, list all balances of a contract, add and update.
 */
namespace ContractOne.Domain.Contracts.ContractLineBalances;

public interface IContractLineBalanceRepository
{
    ContractLineBalance Get(int id);
    ContractLineBalance GetLastByContractLine(int contractLineId);
    List<ContractLineBalance> GetContracLineBalances(int contractId);
    void Add(ContractLineBalance contractLineBalance);
    void Update(ContractLineBalance contractLineBalance);
}
