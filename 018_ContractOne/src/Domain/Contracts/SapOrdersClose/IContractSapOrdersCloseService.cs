using ContractOne.Domain.ServiceLayer.ValueObjects;

namespace ContractOne.Domain.Contracts.SapOrdersClose;

/// <summary>
/// Finds and closes the sales or purchase orders linked to a contract.
/// </summary>
public interface IContractSapOrdersCloseService
{
    Task<ContractSapOrdersCloseResult> CloseLinkedSapOrdersAsync(
        int contractId,
        SapOrderType orderType,
        ServiceLayerUserCredentials credentials);
}
