using IxreNia.Common.Sbo.MarketingDocuments;
using IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;
using IxreNia.Domain.Contracts.ContractLines.Installments;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseSimple
{
    public interface IReleaseOrderSimpleService
    {
        /// <summary>
        /// Builds a document for one installment.
        /// </summary>
        IMarketingDocument CreateMarketingDocument(IReleaseOrderParams releaseOrderParams, Installment installment);
    }
}
