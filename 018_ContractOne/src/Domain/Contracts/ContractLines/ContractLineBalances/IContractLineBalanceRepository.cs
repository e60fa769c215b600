/*
 * Stores contract line balances. Queries list all balances, list by contract line id (two methods
 * share that key), fetch the last balance of a contract, or list the balances of a contract.
 */
namespace ContractOne.Domain.Contracts.ContractLines.ContractLineBalances
{
    public interface IContractLineBalanceRepository
    {
        List<ContractLineBalance> GetAll();
        List<ContractLineBalance> GetAllByContractLineId(int contractLineId);
        void Add(ContractLineBalance contractLineBalance);
        void Update(ContractLineBalance contractLineBalance);
        void Remove(ContractLineBalance contractLineBalance);
        ContractLineBalance GetLastLineBalance(int contractId);
        List<ContractLineBalance> GetContracLineBalances(int contractId);
        List<ContractLineBalance> GetContracLineBalancesByContractLineId(int contractLineId);
    }
}
