/*
 * Declares building a marketing document for a single installment. Unlike the group version, it
 * takes that installment alongside the release order parameters.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using ContractOne.Domain.Contracts.ContractLines.Installments;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple
{
    public interface IReleaseOrderSimpleService
    {
        IMarketingDocument CreateMarketingDocument(IReleaseOrderParams releaseOrderParams, Installment installment);
    }
}
