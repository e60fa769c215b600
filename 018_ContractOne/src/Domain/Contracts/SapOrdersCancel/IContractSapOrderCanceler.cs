/*
 * Asynchronously ensures that one SAP order, given by order type and document entry, is canceled,
 * using Service Layer user credentials.
 */
using ContractOne.Domain.ServiceLayer.ValueObjects;

namespace ContractOne.Domain.Contracts.SapOrdersCancel;

public interface IContractSapOrderCanceler
{
    Task EnsureOrderCanceledAsync(
        ServiceLayerUserCredentials userCredentials,
        SapOrderType orderType,
        int docEntry);
}
