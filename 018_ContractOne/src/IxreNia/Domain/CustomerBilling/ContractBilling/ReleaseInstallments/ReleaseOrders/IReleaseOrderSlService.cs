using IxreNia.Common.Sbo.MarketingDocuments;
using IxreNia.Domain.ServiceLayer.ValueObjects;
using IxreNia.Domain.Settings.Dtos;
using IxreNia.Domain.Billings.MeasurementApportionments;
using IxreNia.Domain.TransactionNotifications;

namespace IxreNia.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

public interface IReleaseOrderSlService
{
    /// <summary>
    /// Service Layer variant of the DI API save; it also needs user credentials.
    /// </summary>
    Task<IProcessAuthorizationAlternativeReturn> SaveDocumentAndUpdateMeasurementApportionment(
        IMarketingDocument marketingDocument,
        PayloadStorageConfig payloadStorageConfig,
        MeasurementApportionment measurementApportionment,
        ServiceLayerUserCredentials serviceLayerUserCredentials);
}
