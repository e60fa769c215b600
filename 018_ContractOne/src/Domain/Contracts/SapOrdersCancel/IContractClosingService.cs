/*
 * A synchronous check for whether closing needs confirmation to cancel SAP orders, and an
 * asynchronous close that takes that choice as a bool.
 */
namespace ContractOne.Domain.Contracts.SapOrdersCancel;

public interface IContractClosingService
{
    bool RequiresSapOrdersCancelConfirmation(int contractId);
    Task<ContractSapOrdersCancelResult> CloseContractAsync(int contractId, bool cancelLinkedSapOrders);
}
