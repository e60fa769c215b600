/*
 * Declares a synchronous save of a release document together with its measurement apportionment,
 * returning a process authorization return. The service-layer version adds credentials and is
 * asynchronous.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.TransactionNotifications;


namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

public interface IReleaseOrderDiApiService
{
    IProcessAuthorizationAlternativeReturn SaveDocumentAndUpdateMeasurementApportionment(
        IMarketingDocument marketingDocument,
        PayloadStorageConfig payloadStorageConfig,
        MeasurementApportionment measurementApportionment);
}
