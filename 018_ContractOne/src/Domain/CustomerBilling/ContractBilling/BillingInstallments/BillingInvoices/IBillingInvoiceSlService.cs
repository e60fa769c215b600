/*
 * Declares an asynchronous counterpart of the DI API invoice save: it takes the same inputs plus
 * service-layer user credentials, and the integer result comes back in a task.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.Dtos;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingInvoices;

public interface IBillingInvoiceSlService
{
    Task<int> SaveSapDocument(
        IMarketingDocument marketingDocument,
        Billing billing,
        PayloadStorageConfig payloadStorageConfig,
        ServiceLayerUserCredentials serviceLayerUserCredentials,
        Setting setting
    );
}
