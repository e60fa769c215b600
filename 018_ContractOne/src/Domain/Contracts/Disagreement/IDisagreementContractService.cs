/*
 * Service mirror of the repository's pending-approval check.
 */
namespace ContractOne.Domain.Contracts.Disagreement;

public interface IDisagreementContractService
{
    bool ExistDisagreementPendingOfAprovation(int contractId);
}
