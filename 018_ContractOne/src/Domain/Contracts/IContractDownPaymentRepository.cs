/*
 * Yes/no check for whether a contract has any down payment pending or approved.
 */
namespace ContractOne.Domain.Contracts;

public interface IContractDownPaymentRepository
{
    bool ExistAnyPendingOrApproved(int contractId);
}
