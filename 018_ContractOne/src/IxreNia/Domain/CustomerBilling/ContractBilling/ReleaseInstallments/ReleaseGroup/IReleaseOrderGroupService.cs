using IxreNia.Common.Sbo.MarketingDocuments;
using IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseGroup;

public interface IReleaseOrderGroupService
{
    /// <summary>
    /// Creates one sales document for the whole group.
    /// </summary>
    IMarketingDocument CreateMarketingDocument(IReleaseOrderParams releaseOrderParams);
}
