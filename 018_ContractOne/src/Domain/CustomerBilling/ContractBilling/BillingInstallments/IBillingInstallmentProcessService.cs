/*
 * Declares one asynchronous save of a marketing document for a billing, returning an integer. Its
 * parameters match the service-layer invoice save exactly, credentials included, so a caller can
 * pass everything that either save path receives.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.ServiceLayer.ValueObjects;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments
{
    public interface IBillingInstallmentProcessService
    {
        Task<int> SaveSapDocumentsWithRetry(
            IMarketingDocument marketingDocument,
            Billing billing,
            PayloadStorageConfig payloadStorageConfig,
            ServiceLayerUserCredentials serviceLayerUserCredentials,
            Setting setting
        );
    }
}
