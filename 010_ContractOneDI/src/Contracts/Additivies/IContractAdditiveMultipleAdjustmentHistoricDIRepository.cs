/*
 * Holds a single parameterless read that returns the contracts listed as in error.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Additivies {
    public interface IContractAdditiveMultipleAdjustmentHistoricDIRepository {
        List<Contract> GetAllContractsError();
    }
}
