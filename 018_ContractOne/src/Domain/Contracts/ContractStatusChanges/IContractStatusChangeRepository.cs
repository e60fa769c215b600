/*
 * AddIfChanged takes the contract id, the new status and the user name to record.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Contracts.ContractStatusChanges;

public interface IContractStatusChangeRepository
{
    void AddIfChanged(int contractId, ContractStatusEnum newStatus, string userName);
}
