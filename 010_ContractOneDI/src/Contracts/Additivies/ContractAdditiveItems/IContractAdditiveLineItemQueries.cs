/*
 * Holds a single query that returns, as a list, the additive line items tied to one line id.
 */
using ContractOne.DI.Contracts.Additivies.ContractAdditiveItems;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Additivies.ContractAdditiveItems {
    public interface IContractAdditiveLineItemQueries {
        List<ContractAdditiveLineItem> GetLineItemsByContractLineId(int additiveLineId);
    }
}
