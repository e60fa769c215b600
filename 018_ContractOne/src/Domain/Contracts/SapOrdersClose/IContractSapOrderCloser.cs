using ContractOne.Domain.ServiceLayer.ValueObjects;

namespace ContractOne.Domain.Contracts.SapOrdersClose;

/// <summary>
/// Closes one SAP order through the Service Layer.
/// </summary>
public interface IContractSapOrderCloser
{
    /// <summary>
    /// Ensures the order ends up closed, using the given user credentials.
    /// </summary>
    Task EnsureOrderClosedAsync(
        ServiceLayerUserCredentials credentials,
        SapOrderType orderType,
        int docEntry);
}
