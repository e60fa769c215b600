using IxreNia.Common.Sbo.MarketingDocuments;
using IxreNia.Domain.Billings;
using IxreNia.Domain.ServiceLayer.ValueObjects;
using IxreNia.Domain.Settings;
using IxreNia.Domain.Settings.Dtos;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingInvoices;

public interface IBillingInvoiceSlService
{
    /// <summary>
    /// Service Layer save; it needs the user credentials because each call is made on the user's
    /// behalf.
    /// </summary>
    Task<int> SaveSapDocument(
        IMarketingDocument marketingDocument,
        Billing billing,
        PayloadStorageConfig payloadStorageConfig,
        ServiceLayerUserCredentials serviceLayerUserCredentials,
        Setting setting
    );
}
