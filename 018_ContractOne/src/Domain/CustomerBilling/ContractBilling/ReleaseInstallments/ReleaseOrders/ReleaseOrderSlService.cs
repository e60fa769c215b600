/*
 * Creates a sales order through the Service Layer for a measurement apportionment and returns an
 * approved result with the order's DocEntry. The DocEntry is resolved in a fixed order: first an
 * order found by the document's integration key, then the DocEntry stored on the apportionment,
 * and only then a newly added order that is confirmed to exist. Before the add, the request body
 * is serialized to JSON and packed with the storage settings and file name into an
 * OrderErrorContext. If the add or the check fails, that context drives a history entry and a
 * saved payload file before the exception is rethrown.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.Documents.Exceptions;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.ServiceLayer;
using ContractOne.Domain.ServiceLayer.Documents.Services;
using ContractOne.Domain.ServiceLayer.Interfaces;
using ContractOne.Domain.ServiceLayer.Paths.Enums;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.TransactionNotifications;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using Document = ContractOne.Domain.ServiceLayer.Documents.Entities.Document;
using MeasurementApportionment = ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionment;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

public class ReleaseOrderSlService : IReleaseOrderSlService
{
    private readonly IDocumentService _documentService;
    private readonly IServiceLayerDocumentBuilder _serviceLayerDocumentBuilder;
    private readonly IBillingInstallmentPayloadStorageService _billingInstallmentPayloadStorageService;
    private readonly IMeasurementApportionmentHistPersistenceService _measurementApportionmentHistPersistenceService;

    public ReleaseOrderSlService(IDocumentService documentService, IServiceLayerDocumentBuilder serviceLayerDocumentBuilder, IBillingInstallmentPayloadStorageService billingInstallmentPayloadStorageService, IMeasurementApportionmentHistPersistenceService measurementApportionmentHistPersistenceService)
    {
        _documentService = documentService;
        _serviceLayerDocumentBuilder = serviceLayerDocumentBuilder;
        _billingInstallmentPayloadStorageService = billingInstallmentPayloadStorageService;
        _measurementApportionmentHistPersistenceService = measurementApportionmentHistPersistenceService;
    }

    /// <summary>
    /// Unlike the DI API path, the result carries a DocEntry in every successful case, including
    /// when the apportionment already holds one.
    /// </summary>
    public async Task<IProcessAuthorizationAlternativeReturn> SaveDocumentAndUpdateMeasurementApportionment(
        IMarketingDocument marketingDocument,
        PayloadStorageConfig payloadStorageConfig,
        MeasurementApportionment measurementApportionment,
        ServiceLayerUserCredentials serviceLayerUserCredentials)
    {
        var processAuthAlternativeReturn = CreateApprovedProcessResult();
        processAuthAlternativeReturn.DocEntry = await ResolveDocEntryAsync(marketingDocument, payloadStorageConfig, measurementApportionment, serviceLayerUserCredentials).ConfigureAwait(false);
        return processAuthAlternativeReturn;
    }

    /// <summary>
    /// Approved is set up front; any failure throws, so this service returns no other status.
    /// </summary>
    private static IProcessAuthorizationAlternativeReturn CreateApprovedProcessResult()
    {
        return new ProcessAuthorizationAlternativeReturn
        {
            PreInvoiceStatusEnum = PreInvoiceStatusEnum.Approved
        };

    }

    /// <summary>
    /// For example, if the key lookup returns 0 and SalesOrderDocEntry is 57, then 57 is returned
    /// and nothing is sent; if both are 0, a new order is added. The lookup runs first, so an order
    /// found by key takes precedence over the stored value.
    /// </summary>
    private async Task<int> ResolveDocEntryAsync(
        IMarketingDocument marketingDocument,
        PayloadStorageConfig payloadStorageConfig,
        MeasurementApportionment measurementApportionment,
        ServiceLayerUserCredentials serviceLayerUserCredentials)
    {
        var docEntryFromAddedDocument = await GetExistingDocEntryAsync(marketingDocument, serviceLayerUserCredentials).ConfigureAwait(false);
        if (docEntryFromAddedDocument != 0) return docEntryFromAddedDocument;
        if (measurementApportionment.SalesOrderDocEntry != 0) return measurementApportionment.SalesOrderDocEntry;
        return await AddOrderAsync(marketingDocument, payloadStorageConfig, measurementApportionment, serviceLayerUserCredentials).ConfigureAwait(false);
    }

    private async Task<int> GetExistingDocEntryAsync(IMarketingDocument marketingDocument, ServiceLayerUserCredentials serviceLayerUserCredentials)
    {
        // The release orders are integrated as PreInvoice (type 3), as in the DI API path.
        return await _documentService.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(serviceLayerUserCredentials, ServiceLayerPathEntities.Orders, marketingDocument.U_C1_IntegrationKey, DocumentSboTypeEnum.PreInvoice).ConfigureAwait(false);
    }

    /// <summary>
    /// Same naming as the DI path but with ".json"; calls for one object type within the same
    /// second produce the same name.
    /// </summary>
    private static string BuildFileName(IMarketingDocument marketingDocument, string extension) => $"{DocObjectType.GetName(marketingDocument.BoObjectTypesEnum)}_{DateTime.UtcNow:yyyyMMddHHmmss}.{extension}";

    /// <summary>
    /// The Service Layer document and the error context are built outside the try, so a failure
    /// there propagates without a history entry or saved file. The JSON payload is serialized on
    /// every call, whether or not the add fails.
    /// </summary>
    private async Task<int> AddOrderAsync(IMarketingDocument marketingDocument, PayloadStorageConfig payloadStorageConfig, MeasurementApportionment measurementApportionment, ServiceLayerUserCredentials serviceLayerUserCredentials)
    {
        var document = _serviceLayerDocumentBuilder.CreateDocument(marketingDocument, ServiceLayerPathEntities.Orders);
        var errorContext = CreateOrderErrorContext(payloadStorageConfig, measurementApportionment, marketingDocument, document);
        // Never reassigned, so a history entry written from here always records DocEntry 0.
        var docEntry = 0;

        try
        {
            var result = await AddAndVerifyOrderAsync(serviceLayerUserCredentials, document).ConfigureAwait(false);
            return result;
        }
        catch (Exception ex)
        {
            // Logs first and then rethrows with the original stack; if logging itself throws, that
            // exception replaces the original.
            HandleAddOrderError(errorContext, docEntry, ex);
            throw;
        }
    }

    private static OrderErrorContext CreateOrderErrorContext(PayloadStorageConfig payloadStorageConfig, MeasurementApportionment measurementApportionment, IMarketingDocument marketingDocument, Document document)
    {
        var fileName = BuildFileName(marketingDocument, "json");
        var payload = JsonConvert.SerializeObject(document, Formatting.Indented);
        return new OrderErrorContext(payloadStorageConfig, measurementApportionment, "json", fileName, payload);
    }

    /// <summary>
    /// Writes the history entry before the payload file, in the same order as the DI path. The
    /// entry references the configured Service Layer payload path and the file name the JSON is
    /// saved under.
    /// </summary>
    private void HandleAddOrderError(OrderErrorContext errorContext, int docEntry, Exception ex)
    {
        var exMessage = ex.GetAllMessages("\n");

        _measurementApportionmentHistPersistenceService.SaveHist(new SaveMeasurementApportionmentHistContext(
            errorContext.MeasurementApportionment.Id,
            docEntry,
            errorContext.Extension,
            errorContext.PayloadStorageConfig.ServiceLayerPayloadPath,
            errorContext.FileName,
            exMessage));

        _billingInstallmentPayloadStorageService.SaveFile(errorContext.PayloadStorageConfig, errorContext.Payload, errorContext.FileName);
    }

    private async Task<int> AddAndVerifyOrderAsync(ServiceLayerUserCredentials serviceLayerUserCredentials,
        Document document)
    {
        // The added document's DocEntry is converted with the To<int> extension.
        var addedDocument = await _documentService.AddDocumentAsync(serviceLayerUserCredentials, document).ConfigureAwait(false);
        var docEntry = addedDocument.DocEntry.To<int>();

        // A second read confirms the order exists before its DocEntry is returned. A missing order
        // throws inside AddOrderAsync's try and is logged like a failed add.
        await EnsureOrderExistsAsync(serviceLayerUserCredentials, docEntry).ConfigureAwait(false);

        return docEntry;
    }

    /// <summary>
    /// Queries the Orders entity for the DocEntry and throws DocumentNotFoundException typed as
    /// Order when the order is absent.
    /// </summary>
    private async Task EnsureOrderExistsAsync(ServiceLayerUserCredentials serviceLayerUserCredentials, int docEntry)
    {
        var exists = await _documentService.DocumentExistAsync(serviceLayerUserCredentials, ServiceLayerPathEntities.Orders, docEntry).ConfigureAwait(false);

        if (!exists)
            throw new DocumentNotFoundException(eDocObjectType.Order, docEntry);
    }
}
