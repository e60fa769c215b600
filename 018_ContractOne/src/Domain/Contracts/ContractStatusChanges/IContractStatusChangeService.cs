/*
 * Same AddIfChanged without a user name, so the name must come from elsewhere.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Contracts.ContractStatusChanges;

public interface IContractStatusChangeService
{
    void AddIfChanged(int contractId, ContractStatusEnum newStatus);
}
