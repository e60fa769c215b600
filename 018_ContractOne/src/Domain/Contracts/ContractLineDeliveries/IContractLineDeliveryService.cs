/*
 * Service mirror of the delivery repository, with the same six members.
 */
namespace ContractOne.Domain.Contracts.ContractLineDeliveries;

public interface IContractLineDeliveryService
{
    ContractLineDelivery Get(int id);
    List<ContractLineDelivery> GetByContractId(int contractId);
    void Add(ContractLineDelivery contractLineDelivery);
    void Update(ContractLineDelivery contractLineDelivery);
    bool GetSboDeliveryLines(int salesOrderId);
    bool GetDeliveriesWithOpenOrders(int contractId);
}
