using IxreNia.Common.Sbo.MarketingDocuments;
using IxreNia.Domain.Billings;
using IxreNia.Domain.Settings;
using IxreNia.Domain.Settings.Dtos;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingInvoices;

public interface IBillingInvoiceDiApiService
{
    /// <summary>
    /// DI API counterpart of the Service Layer save; synchronous and takes no user credentials.
    /// </summary>
    int SaveSapDocument(
        IMarketingDocument marketingDocument,
        Billing billing,
        PayloadStorageConfig payloadStorageConfig,
        Setting setting
    );
}
