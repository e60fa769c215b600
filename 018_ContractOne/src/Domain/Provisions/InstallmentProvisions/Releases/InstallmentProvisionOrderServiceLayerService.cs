/*
 * Sends a purchase order through the Service Layer rather than the DI API. It first looks for an
 * order with the document's integration key and pre-provision type and returns that DocEntry if
 * found. Otherwise it builds a Service Layer document, adds it and checks that it exists. On a
 * failure after the lookup, the built document is stored as indented JSON and the exception is
 * rethrown.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.ServiceLayer.Documents.Services;
using ContractOne.Domain.ServiceLayer.Interfaces;
using ContractOne.Domain.ServiceLayer.Paths.Enums;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Settings.Dtos;
using Newtonsoft.Json;

namespace ContractOne.Domain.Provisions.InstallmentProvisions.Releases;

public class InstallmentProvisionOrderServiceLayerService : IInstallmentProvisionOrderServiceLayerService
{
    private const string JsonExtension = "json";
    
    private readonly IDocumentService _documentService;
    private readonly IServiceLayerDocumentBuilder _serviceLayerDocumentBuilder;
    private readonly IBillingInstallmentPayloadStorageService _payloadStorageService;
    
    public InstallmentProvisionOrderServiceLayerService(IDocumentService documentService,
        IServiceLayerDocumentBuilder serviceLayerDocumentBuilder,
        IBillingInstallmentPayloadStorageService payloadStorageService)
    {
        _documentService = documentService;
        _serviceLayerDocumentBuilder = serviceLayerDocumentBuilder;
        _payloadStorageService = payloadStorageService;
    }

    public async Task<int> AddPurchaseOrderAsync(IMarketingDocument marketingDocument,
        PayloadStorageConfig payloadStorageConfig,
        ServiceLayerUserCredentials serviceLayerUserCredentials)
    {
        // The lookup sits outside the try block, so a failure here propagates without storing a
        // payload. ConfigureAwait(false) keeps continuations off the captured context.
        var existingDocEntry = await _documentService.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(serviceLayerUserCredentials, ServiceLayerPathEntities.PurchaseOrders, marketingDocument.U_C1_IntegrationKey, DocumentSboTypeEnum.PreProvision)
            .ConfigureAwait(false);
        
        if (existingDocEntry != 0)
            return existingDocEntry;
        
        var document = _serviceLayerDocumentBuilder.CreateDocument(marketingDocument, ServiceLayerPathEntities.PurchaseOrders);
        
        try
        {
            return await AddAndVerifyAsync(serviceLayerUserCredentials, document)
                .ConfigureAwait(false);
        }
        catch (Exception)
        {
            SavePayload(payloadStorageConfig, marketingDocument, document);
            throw;
        }
    }

    /// <summary>
    /// The returned DocEntry is converted to int and read back through DocumentExistAsync. A
    /// missing order raises DocumentNotFoundException for that entry.
    /// </summary>
    private async Task<int> AddAndVerifyAsync(ServiceLayerUserCredentials serviceLayerUserCredentials, ServiceLayer.Documents.Entities.Document document)
    {
        var addedDocument = await _documentService.AddDocumentAsync(serviceLayerUserCredentials, document)
            .ConfigureAwait(false);

        var docEntry = addedDocument.DocEntry.To<int>();

        var exists = await _documentService.DocumentExistAsync(serviceLayerUserCredentials, ServiceLayerPathEntities.PurchaseOrders, docEntry)
            .ConfigureAwait(false);

        if (!exists)
            throw new Sbo.Documents.Exceptions.DocumentNotFoundException(eDocObjectType.eDocObject_Order, docEntry);

        return docEntry;
    }
    
    /// <summary>
    /// The serialized content itself is handed to the storage service, named by object type and UTC
    /// time to the second, with the json extension.
    /// </summary>
    private void SavePayload(PayloadStorageConfig payloadStorageConfig, IMarketingDocument marketingDocument, ServiceLayer.Documents.Entities.Document document)
    {
        var fileName = $"{DocObjectType.GetName(marketingDocument.BoObjectTypesEnum)}_{DateTime.UtcNow:yyyyMMddHHmmss}.{JsonExtension}";
        var payload = JsonConvert.SerializeObject(document, Formatting.Indented);
        _payloadStorageService.SaveFile(payloadStorageConfig, payload, fileName);
    }
}
