/*
 * Maps between ContractLineItem and ContractAdditiveLineItem in both directions, and lists the
 * items of an additive line by its id.
 */
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Services.Measurements;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Contracts
{
    public interface IContractAdditiveLineService
    {
        List<ContractAdditiveLineItem> GetLineItemsByAdditiveLineId(int additiveLineId);

        /// <summary>
        /// sequence is optional and defaults to 0 for calls made through this interface.
        /// </summary>
        List<ContractAdditiveLineItem> CreateAdditiveLineItems(List<ContractLineItem> lineItems, int sequence = 0);

        ContractAdditiveLineItem FillByContractLineItem(ContractLineItem lineItem);

        ContractLineItem FillByAdditiviLineItem(ContractAdditiveLineItem lineItem);
    }
}
