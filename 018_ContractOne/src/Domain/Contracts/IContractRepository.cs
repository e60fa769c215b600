namespace ContractOne.Domain.Contracts;

/// <summary>
/// Persistence of contracts, including checks on whether all lines are finalized.
/// </summary>
public interface IContractRepository
{
    Contract Get(int id);
    List<Contract> GetByIds(IEnumerable<int> contractIds);
    void Add(Contract contract);
    void Update(Contract contract);
    bool AllLinesFinalized(int contractId);
    List<Contract> GetAllContracts();
    /// <summary>
    /// Loads the contracts whose ids are in the given list.
    /// </summary>
    List<Contract> GetAllContractsError(List<int> contracErro);
}
