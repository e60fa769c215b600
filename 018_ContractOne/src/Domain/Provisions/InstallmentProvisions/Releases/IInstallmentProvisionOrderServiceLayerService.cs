/*
 * Asynchronous counterpart of IInstallmentProvisionOrderDiApiService.AddPurchaseOrder that goes
 * through the Service Layer. It takes the same document and payload settings plus user
 * credentials, and yields an int.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Settings.Dtos;

namespace ContractOne.Domain.Provisions.InstallmentProvisions.Releases
{
    public interface IInstallmentProvisionOrderServiceLayerService
    {
        Task<int> AddPurchaseOrderAsync(
            IMarketingDocument marketingDocument,
            PayloadStorageConfig payloadStorageConfig,
            ServiceLayerUserCredentials serviceLayerUserCredentials);
    }
}
