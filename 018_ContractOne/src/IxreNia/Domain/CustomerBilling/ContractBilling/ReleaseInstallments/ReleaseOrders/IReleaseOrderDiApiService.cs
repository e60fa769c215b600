using IxreNia.Common.Sbo.MarketingDocuments;
using IxreNia.Domain.Settings.Dtos;
using IxreNia.Domain.Billings.MeasurementApportionments;
using IxreNia.Domain.TransactionNotifications;


namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

public interface IReleaseOrderDiApiService
{
    /// <summary>
    /// Saves through the DI API and returns the authorization result used to update the
    /// apportionment.
    /// </summary>
    IProcessAuthorizationAlternativeReturn SaveDocumentAndUpdateMeasurementApportionment(
        IMarketingDocument marketingDocument,
        PayloadStorageConfig payloadStorageConfig,
        MeasurementApportionment measurementApportionment);
}
