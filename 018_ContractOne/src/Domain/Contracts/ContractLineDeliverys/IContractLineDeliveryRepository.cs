/*
 * Stores contract line deliveries: add, update, remove, and list the deliveries of one contract
 * id.
 */
namespace ContractOne.Domain.Contracts.ContractLineDeliverys
{
    public interface IContractLineDeliveryRepository
    {
        void Add(ContractLineDelivery contractLineDelivery);
        void Update(ContractLineDelivery contractLineDelivery);
        void Remove(ContractLineDelivery contractLineDelivery);
        List<ContractLineDelivery> GetAllContractLineDeliveriesByContractId(int contractId);

    }
}
