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

    List<Contract> All();
    void Remove(Contract contract);
    List<Contract> GetByAlternateNumber(string alternateNumber);
    LastContractDto GetLastContractId();
    /// <summary>
    /// True when the contract is active.
    /// </summary>
    bool CheckContracStatusId(int contractId);
    decimal GetDownloadedFinancialBalanceOfContract(int contractId);
    List<ContractViewModel> GetContractAndItens();

    /// <summary>
    /// The web API's contract lists: pages of a fixed number of contracts, newest first (skip is
    /// a row offset), the page counts of the same filters, and the counts by status and by type.
    /// </summary>
    List<Contract> GetByStatusIdWithPagination(List<int> status, int skip);
    List<Contract> GetByTypeIdWithPagination(List<int> type, int skip);
    List<Contract> GetByStatusIdAndTypeId(List<int> status, List<int> type, int skip);
    List<Contract> GetByContractIdOrAlternativeNumber(string code, int skip);
    int GetAllContractPages();
    int GetAllPagesByStatus(List<int> status);
    int GetAllPagesByType(List<int> type);
    int GetAllPagesByStatusAndTypeId(List<int> status, List<int> type);
    int GetAllPagesBySearchFieldSearch(string value);
    List<ContractStatusViewModel> GetGroupingStatus();
    List<ContractTypeViewModel> GetTypesGrouping();
}
