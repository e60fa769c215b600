/*
 * Declares building one marketing document for a grouped release from the release order parameters
 * alone.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;

public interface IReleaseOrderGroupService
{
    IMarketingDocument CreateMarketingDocument(IReleaseOrderParams releaseOrderParams);
}
