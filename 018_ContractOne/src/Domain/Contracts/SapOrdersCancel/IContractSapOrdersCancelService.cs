/*
 * For a contract and an order type, a synchronous check for linked SAP orders to cancel and an
 * asynchronous cancel of them. Credentials arrive as Lazy, so they are built only when Value is
 * first read.
 */
using ContractOne.Domain.ServiceLayer.ValueObjects;

namespace ContractOne.Domain.Contracts.SapOrdersCancel;

public interface IContractSapOrdersCancelService
{
    bool HasLinkedSapOrdersToCancel(
        int contractId,
        SapOrderType orderType);

    Task<ContractSapOrdersCancelResult> CancelLinkedSapOrdersAsync(
        int contractId,
        SapOrderType orderType,
        Lazy<ServiceLayerUserCredentials> userCredentials);
}
