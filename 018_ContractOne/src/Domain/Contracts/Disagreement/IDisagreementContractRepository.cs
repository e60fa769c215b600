/*
 * Yes/no check for whether a contract has a disagreement pending approval.
 */
namespace ContractOne.Domain.Contracts.Disagreement;

public interface IDisagreementContractRepository
{
    bool ExistDisagreementPendingOfAprovation(int contractId);
}
