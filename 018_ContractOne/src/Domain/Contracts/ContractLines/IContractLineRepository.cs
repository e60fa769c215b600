using ContractOne.Domain.Contracts.ContractLines;

namespace ContractOne.Domain.Contracts.ContractLines;

/// <summary>
/// Persistence of contract lines, with sum and balance queries.
/// </summary>
public interface IContractLineRepository
{
    ContractLine Get(int id);
    void Add(ContractLine contractLine);
    void Update(ContractLine contractLine);
    void Remove(ContractLine contractLine);
    /// <summary>
    /// The next line number of the contract: its count of lines plus one.
    /// </summary>
    int GetNewSequence(int contractId);
    /// <summary>
    /// Runs the user-field update the caller built (UserFieldDExtension.BuildUpdateQuery).
    /// </summary>
    void SaveUserFields(string query);
    /// <summary>
    /// Sum over all lines of the contract.
    /// </summary>
    decimal GetContractLinesSum(int contractId);
    decimal GetInicialBalanceSumFromLines(int contractId);
    /// <summary>
    /// Remaining quantity balance of one line.
    /// </summary>
    decimal GetContractLineQuantityBalance(int contractLineId);
    List<ContractLine> GetAllContractLinesLikendContract(int id);
    List<ContractLine> GetAllContractLinesByContractId(int contractId);
}
