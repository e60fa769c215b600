/*
 * Declares a synchronous save of a billing's marketing document, with the payload storage
 * configuration and setting, returning an integer.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.Dtos;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingInvoices;

public interface IBillingInvoiceDiApiService
{
    /// <summary>
    /// Takes the same inputs as the service-layer save, minus its credentials.
    /// </summary>
    int SaveSapDocument(
        IMarketingDocument marketingDocument,
        Billing billing,
        PayloadStorageConfig payloadStorageConfig,
        Setting setting
    );
}
