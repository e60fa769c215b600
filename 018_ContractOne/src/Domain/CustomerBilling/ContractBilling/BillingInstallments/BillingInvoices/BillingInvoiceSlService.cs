using ContractOne.Common.Extentions;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Hists;
using ContractOne.Domain.Sbo;
using IDocumentRepository = ContractOne.Domain.Sbo.Documents.IDocumentRepository;
using ContractOne.Domain.Sbo.Documents.Exceptions;
using ContractOne.Domain.ServiceLayer.Documents.Services;
using ContractOne.Domain.ServiceLayer.Interfaces;
using ContractOne.Domain.ServiceLayer.Paths.Enums;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.Dtos;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingInvoices;

/// <summary>
/// Creates the billing's document through the Service Layer, the same way the release orders are
/// created: an order's existing invoice or one with the integration key is returned, the add is read
/// back, and on failure the billing history and the JSON payload are stored before the error goes on.
/// </summary>
public class BillingInvoiceSlService : IBillingInvoiceSlService
{
    private readonly IDocumentRepository _documentRepository;
    private readonly IDocumentService _documentService;
    private readonly IServiceLayerDocumentBuilder _serviceLayerDocumentBuilder;
    private readonly IBillingInstallmentBillingHistService _billingInstallmentBillingHistService;
    private readonly IBillingInstallmentPayloadStorageService _billingInstallmentPayloadStorageService;

    public BillingInvoiceSlService(IDocumentRepository documentRepository, IDocumentService documentService, IServiceLayerDocumentBuilder serviceLayerDocumentBuilder, IBillingInstallmentBillingHistService billingInstallmentBillingHistService, IBillingInstallmentPayloadStorageService billingInstallmentPayloadStorageService)
    {
        _documentRepository = documentRepository;
        _documentService = documentService;
        _serviceLayerDocumentBuilder = serviceLayerDocumentBuilder;
        _billingInstallmentBillingHistService = billingInstallmentBillingHistService;
        _billingInstallmentPayloadStorageService = billingInstallmentPayloadStorageService;
    }

    public async Task<int> SaveSapDocument(IMarketingDocument marketingDocument, Billing billing, PayloadStorageConfig payloadStorageConfig, ServiceLayerUserCredentials serviceLayerUserCredentials, Setting setting)
    {
        serviceLayerUserCredentials.Validate();
        var pathEntity = GetPathEntity(marketingDocument.BoObjectTypesEnum);
        var document = _serviceLayerDocumentBuilder.CreateDocument(marketingDocument, pathEntity);

        // Lines drawn from sales orders: an order already invoiced (the setting asks for the check,
        // as the DI API's AddInvoice does) or an invoice added earlier with this integration key is
        // returned instead of adding another.
        var baseEntries = document.DocumentLines.Where(line => line.BaseEntry.GetValueOrDefault() != 0).Select(line => line.BaseEntry.Value).ToList();
        if (baseEntries.Any())
        {
            if (setting.CheckIfExistInvoiceWhenBill)
            {
                var invoiceDocEntry = baseEntries.Select(_documentRepository.GetDocEntryInvoice).FirstOrDefault(docEntry => docEntry > 0);
                if (invoiceDocEntry > 0) return invoiceDocEntry;
            }

            var existingDocEntry = await _documentService.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(serviceLayerUserCredentials, pathEntity, marketingDocument.U_C1_IntegrationKey, DocumentSboTypeEnum.Invoice).ConfigureAwait(false);
            if (existingDocEntry != 0) return existingDocEntry;
        }

        var errorContext = new DocumentErrorContext(payloadStorageConfig, billing, "json",
            $"{DocObjectType.GetName(marketingDocument.BoObjectTypesEnum)}_{DateTime.UtcNow:yyyyMMddHHmmss}.json",
            JsonConvert.SerializeObject(document, Formatting.Indented));

        try
        {
            var addedDocument = await _documentService.AddDocumentAsync(serviceLayerUserCredentials, document).ConfigureAwait(false);
            var docEntry = addedDocument.DocEntry.To<int>();

            if (!await _documentService.DocumentExistAsync(serviceLayerUserCredentials, pathEntity, docEntry).ConfigureAwait(false))
                throw new DocumentNotFoundException(marketingDocument.BoObjectTypesEnum, docEntry);

            return docEntry;
        }
        catch (Exception ex)
        {
            HandleSaveError(errorContext, ex);
            throw;
        }
    }

    /// <summary>
    /// The failure goes to the billing's history with the payload file it is stored in, as the
    /// release orders record theirs.
    /// </summary>
    private void HandleSaveError(DocumentErrorContext errorContext, Exception ex)
    {
        _billingInstallmentBillingHistService.SaveHist(new SaveBillingHistContext(errorContext.Billing.Id, 0, errorContext.Extension,
            errorContext.PayloadStorageConfig.ServiceLayerPayloadPath, errorContext.FileName, ex.GetAllMessages("\n")));
        _billingInstallmentPayloadStorageService.SaveFile(errorContext.PayloadStorageConfig, errorContext.Payload, errorContext.FileName);
    }

    /// <summary>
    /// The billing makes deliveries or invoices; any other type goes to the invoices.
    /// </summary>
    private static ServiceLayerPathEntities GetPathEntity(eDocObjectType docObjectType) =>
        docObjectType == eDocObjectType.oDeliveryNotes ? ServiceLayerPathEntities.DeliveryNotes : ServiceLayerPathEntities.Invoices;
}
