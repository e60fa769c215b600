/*
 * Service-side counterpart with the same parameterless read of contracts in error.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Additivies {
    public interface IContractAdditiveMultipleAdjustmentHistoricDIService {
        List<Contract> GetAllContractsError();
    }
}
