/*
 * Declares the asynchronous service-layer counterpart of the DI API release save. It takes the
 * same document, payload config and apportionment, with user credentials added last, and returns
 * the process authorization return in a task.
 */
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.TransactionNotifications;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

public interface IReleaseOrderSlService
{
    Task<IProcessAuthorizationAlternativeReturn> SaveDocumentAndUpdateMeasurementApportionment(
        IMarketingDocument marketingDocument,
        PayloadStorageConfig payloadStorageConfig,
        MeasurementApportionment measurementApportionment,
        ServiceLayerUserCredentials serviceLayerUserCredentials);
}
