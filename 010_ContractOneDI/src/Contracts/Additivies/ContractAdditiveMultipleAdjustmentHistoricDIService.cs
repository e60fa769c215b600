/*
 * Thin service that hands GetAllContractsError straight to the injected historic repository.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Additivies;

public class ContractAdditiveMultipleAdjustmentHistoricDIService : IContractAdditiveMultipleAdjustmentHistoricDIService
{
    private readonly IContractAdditiveMultipleAdjustmentHistoricDIRepository
        _contractAdditiveMultipleAdjustmentHistoricDI;

    public ContractAdditiveMultipleAdjustmentHistoricDIService(
        IContractAdditiveMultipleAdjustmentHistoricDIRepository
            contractAdditiveMultipleAdjustmentHistoricDI)
    {
        _contractAdditiveMultipleAdjustmentHistoricDI = contractAdditiveMultipleAdjustmentHistoricDI;
    }

    /// <summary>
    /// Returns the repository's list unchanged; which contracts count as having errors is decided
    /// there, not here.
    /// </summary>
    public List<Contract> GetAllContractsError()
    {
        return _contractAdditiveMultipleAdjustmentHistoricDI.GetAllContractsError();
    }
}
