using IxreNia.Common.Sbo.MarketingDocuments;
using IxreNia.Domain.Billings;
using IxreNia.Domain.Settings;
using IxreNia.Domain.Settings.Dtos;
using IxreNia.Domain.ServiceLayer.ValueObjects;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.BillingInstallments
{
    public interface IBillingInstallmentProcessService
    {
        /// <summary>
        /// Saves the document through the Service Layer, retrying on failure, and returns an int
        /// result; the credentials and setting travel with every attempt.
        /// </summary>
        Task<int> SaveSapDocumentsWithRetry(
            IMarketingDocument marketingDocument,
            Billing billing,
            PayloadStorageConfig payloadStorageConfig,
            ServiceLayerUserCredentials serviceLayerUserCredentials,
            Setting setting
        );
    }
}
