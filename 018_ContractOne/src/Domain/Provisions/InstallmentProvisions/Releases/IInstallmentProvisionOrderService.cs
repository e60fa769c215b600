/*
 * Builds the purchase order marketing document from a release context, its measurement and an int
 * bplId. The result is the IMarketingDocument type that the DI API and Service Layer order
 * services take.
 */
using ContractOne.Domain.Contracts;

namespace ContractOne.Domain.Provisions.InstallmentProvisions.Releases;

public interface IInstallmentProvisionOrderService
{
    ContractOne.Common.Sbo.MarketingDocuments.IMarketingDocument CreatePurchaseOrder(
        InstallmentProvisionReleaseContext context,
        Measurements.Measurement measurement,
        int bplId);
}
