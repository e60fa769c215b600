/*
 * Storage contract for contract line deliveries. The two Get-named queries return bool: one is
 * keyed by a sales order id, the other by contract id for deliveries with open orders.
 */
namespace ContractOne.Domain.Contracts.ContractLineDeliveries;

public interface IContractLineDeliveryRepository
{
    ContractLineDelivery Get(int id);
    void Add(ContractLineDelivery contractLineDelivery);
    void Update(ContractLineDelivery contractLineDelivery);
    List<ContractLineDelivery> GetByContractId(int contractId);
    bool GetSboDeliveryLines(int salesOrderId);
    bool GetDeliveriesWithOpenOrders(int contractId);
}
