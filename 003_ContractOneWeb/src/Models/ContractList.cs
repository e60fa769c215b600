/*
 * Wraps contracts for a response in a new list. Later changes to the caller's list don't show in
 * ContractCollection, though the Contract objects themselves are shared.
 */
using ContractOne.Domain.Contracts;

namespace ContractOne.Web.Models
{
    public class ContractList
    {
        public List<Contract>? ContractCollection { get; set; }

        public ContractList(List<Contract> contracts)
        {
            ContractCollection = new List<Contract>();
            FillContracts(contracts);
        }

        private void FillContracts(List<Contract> contracts)
        {
            contracts.ForEach(contract =>
            {
                ContractCollection?.Add(contract);
            });
        }
    }
}
