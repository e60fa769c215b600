/*
 * Declares reads of the delivery lines for a sales order id and of the contract line deliveries
 * that have open orders.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLineDeliverys;
using ContractOne.Domain.DocumentsPurchase;

namespace ContractOne.Domain.Sbo;

public interface IContractSboRepository
{
    List<DocumentPurchaseLine> GetSboDeliveryLines(int salesOrderId);

    List<ContractLineDelivery> GetDeliveriesWithOpenOrders(int contractId);
}
