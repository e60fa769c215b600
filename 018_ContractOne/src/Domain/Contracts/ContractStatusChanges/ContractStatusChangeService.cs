/*
 * Records a contract status change through the repository. The user name comes from the
 * connected-user context, so callers pass only the contract id and the target status. The
 * repository decides whether a row is written.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Contracts.ContractStatusChanges;

public class ContractStatusChangeService : IContractStatusChangeService
{
    private readonly IContractStatusChangeRepository _contractStatusChangeRepository;
    private readonly IConnectedUser _connectedUser;

    public ContractStatusChangeService(IContractStatusChangeRepository contractStatusChangeRepository,
        IConnectedUser connectedUser)
    {
        _contractStatusChangeRepository = contractStatusChangeRepository;
        _connectedUser = connectedUser;
    }

    /// <summary>
    /// The user name is read at call time, so the entry records whoever is connected when the
    /// change is saved.
    /// </summary>
    public void AddIfChanged(int contractId, ContractStatusEnum newStatus)
    {
        _contractStatusChangeRepository.AddIfChanged(contractId, newStatus, _connectedUser.UserName);
    }
}
