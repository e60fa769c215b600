/*
 * Declares reads of contract lines by id, by key or by contract, and an update of a line's
 * effective apportionment id.
 */
using ContractOne.DI.Helpers;

namespace ContractOne.DI.Contracts.Repositories;

public interface IContractLineRepository
{
    ContractLine Get(int id);
    ContractLine GetByKey(int id);
    List<ContractLine> GetByContractId(int contractId);
    /// <summary>
    /// Returns only the line ids of a contract, wrapped as AdapterHelper.TableAdapterInt.
    /// </summary>
    List<AdapterHelper.TableAdapterInt> GetContractLinesIdByContractId(int contractId);
    void UpdateApportionmentEffectiveId(ContractLine contractLine);
}
