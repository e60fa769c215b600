/*
 * Adds a purchase order through the DI API from a marketing document and payload storage settings,
 * returning an int.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Settings.Dtos;

namespace ContractOne.Domain.Provisions.InstallmentProvisions.Releases;

public interface IInstallmentProvisionOrderDiApiService
{
    int AddPurchaseOrder(IMarketingDocument marketingDocument, PayloadStorageConfig payloadStorageConfig);
}
