/*
 * Builds additive line items from a contract's line items; the optional sequence defaults to zero
 * when a caller leaves it out.
 */
using ContractOne.DI.Contracts.Additivies.ContractAdditiveItems;
using ContractOne.DI.Contracts.ContractLineItems;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Additivies.ContractAdditiveItems {
    public interface IContractAdditiveLineItemService {
        List<ContractAdditiveLineItem> CreateAdditiveLineItems(List<ContractLineItem> lineItems, int sequence = 0);
    }
}
