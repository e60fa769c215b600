/*
 * Service mirror of the down-payment check, with the same signature.
 */
namespace ContractOne.Domain.Contracts;

public interface IContractDownPaymentService
{
    bool ExistAnyPendingOrApproved(int contractId);
}
