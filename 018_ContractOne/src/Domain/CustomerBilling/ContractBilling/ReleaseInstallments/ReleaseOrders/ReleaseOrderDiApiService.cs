/*
 * Creates a sales order through the SAP Business One DI API for a measurement apportionment and
 * returns an approved pre-invoice result. The public method returns early when the apportionment
 * already has a sales order. Otherwise the document is rendered to XML and turned into a DI
 * document. It is added only if no pre-invoice with the same integration key exists, and the add
 * is then confirmed by a persistence check. The DI document's COM object is released on every
 * exit, and any failure on this path writes a history entry and stores the XML before the
 * exception is rethrown.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Sbo.Documents.Exceptions;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.Settings.Dtos;
using ContractOne.Domain.TransactionNotifications;
using System;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.ReleaseOrders;

public class ReleaseOrderDiApiService : IReleaseOrderDiApiService
{
    private readonly ISboDiService _sboDiService;
    private readonly IConnectedUser _connectedUser;
    private readonly IDocumentService _documentService;
    private readonly ITransactionControl _transactionControl;
    private readonly IConnectedSapCompany _connectedSapCompany;
    private readonly IMarketingDocumentService _marketingDocumentService;
    private readonly IBillingInstallmentPayloadStorageService _billingInstallmentPayloadStorageService;
    private readonly IMeasurementApportionmentHistPersistenceService _measurementApportionmentHistPersistenceService;

    public ReleaseOrderDiApiService(
        ISboDiService sboDiService,
        IConnectedUser connectedUser,
        IDocumentService documentService,
        ITransactionControl transactionControl,
        IConnectedSapCompany connectedSapCompany,
        IMarketingDocumentService marketingDocumentService,
        IBillingInstallmentPayloadStorageService billingInstallmentPayloadStorageService,
        IMeasurementApportionmentHistPersistenceService measurementApportionmentHistPersistenceService)
    {
        _sboDiService = sboDiService;
        _connectedUser = connectedUser;
        _documentService = documentService;
        _transactionControl = transactionControl;
        _connectedSapCompany = connectedSapCompany;
        _marketingDocumentService = marketingDocumentService;
        _billingInstallmentPayloadStorageService = billingInstallmentPayloadStorageService;
        _measurementApportionmentHistPersistenceService = measurementApportionmentHistPersistenceService;
    }

    public IProcessAuthorizationAlternativeReturn SaveDocumentAndUpdateMeasurementApportionment(
        IMarketingDocument marketingDocument,
        PayloadStorageConfig payloadStorageConfig,
        MeasurementApportionment measurementApportionment)
    {
        // Runs before any DI COM object is touched in this call.
        _documentService.EnsureSTAThread();
        // The name is built before the early return but is used only if the add path fails. It is
        // the object type name, an underscore, the UTC time to the second, and ".xml".
        var fileName = BuildFileName(marketingDocument, "xml");

        // The status is Approved on both branches; DocEntry is filled only when an order is found
        // or added.
        var processAuthAlternativeReturn = new ProcessAuthorizationAlternativeReturn
        {
            PreInvoiceStatusEnum = PreInvoiceStatusEnum.Approved
        };

        // An apportionment that already holds a sales order DocEntry gets the approved result with
        // DocEntry left at its default, and nothing is sent to SAP.
        if (measurementApportionment.SalesOrderDocEntry != 0) return processAuthAlternativeReturn;
        processAuthAlternativeReturn.DocEntry = AddAndVerifyOrder(marketingDocument, payloadStorageConfig, measurementApportionment, "xml", fileName);

        return processAuthAlternativeReturn;
    }

    /// <summary>
    /// The timestamp has one-second resolution, so two documents of the same object type built in
    /// the same second get the same file name.
    /// </summary>
    private static string BuildFileName(IMarketingDocument marketingDocument, string extension) => $"{DocObjectType.GetName(marketingDocument.BoObjectTypesEnum)}_{DateTime.UtcNow:yyyyMMddHHmmss}.{extension}";

    private SAPbobsCOM.ICompany GetCompany() => _transactionControl.Company<SAPbobsCOM.ICompany>(_connectedSapCompany, _connectedUser, false);

    /// <summary>
    /// Returns the DocEntry of a pre-invoice already carrying the integration key, or of the newly
    /// added order. xml and docEntry are declared outside the try so the catch can log what was
    /// reached: xml stays empty if rendering failed, and docEntry stays 0 unless SendOrder
    /// returned.
    /// </summary>
    private int AddAndVerifyOrder(IMarketingDocument marketingDocument, PayloadStorageConfig payloadStorageConfig, MeasurementApportionment measurementApportionment, string extension, string fileName)
    {
        var xml = string.Empty;
        var docEntry = 0;

        try
        {
            xml = _marketingDocumentService.CreateDocumentXmlFile(marketingDocument);
            var company = GetCompany();
            // The DI document is created before the duplicate check, so the finally releases it
            // even when an existing DocEntry is returned.
            var document = _sboDiService.CreateDocument(company, marketingDocument.BoObjectTypesEnum, xml);

            try
            {
                // A non-zero entry for the same integration key and pre-invoice type is returned
                // as is, and no document is added.
                var existingDocEntry = _documentService.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(eDocObjectType.Document, marketingDocument.U_C1_IntegrationKey, DocumentSboTypeEnum.PreInvoice);
                if (existingDocEntry != 0) return existingDocEntry;

                docEntry = SendOrder(company, document, marketingDocument.BoObjectTypesEnum);
                return docEntry;
            }
            finally
            {
                // Runs on every exit from the inner try, including the early return and
                // exceptions, so the COM object is released before the catch logs the failure.
                _documentService.ReleaseComObject(document);
            }
        }
        catch (Exception ex)
        {
            // Joins the messages of the whole exception chain with line breaks for the history
            // entry.
            var exMessage = ex.GetAllMessages("\n");

            // The entry records the apportionment id, the docEntry reached, the extension, the
            // configured Service Layer payload path and the file name, so it points at the XML
            // saved next.
            _measurementApportionmentHistPersistenceService.SaveHist(new SaveMeasurementApportionmentHistContext(
                measurementApportionment.Id,
                docEntry,
                extension,
                payloadStorageConfig.ServiceLayerPayloadPath,
                fileName,
                exMessage));

            // Saves the XML under the generated name; it may be empty here. If this call or
            // SaveHist throws, that exception leaves the method instead of the original.
            _billingInstallmentPayloadStorageService.SaveFile(payloadStorageConfig, xml, fileName);
            throw;
        }
    }

    /// <summary>
    /// Adds the document with an empty third argument, then asks the document service whether the
    /// returned DocEntry exists for the object type. If it does not, DocumentNotFoundException is
    /// thrown, and the caller's catch logs it.
    /// </summary>
    private int SendOrder(SAPbobsCOM.ICompany company, SAPbobsCOM.IDocuments document, eDocObjectType docObjectType)
    {
        var docEntry = _sboDiService.AddDocument(company, document, "");

        if (!_documentService.VerifyDocumentPersistence(docObjectType, docEntry, company))
            throw new DocumentNotFoundException(docObjectType, docEntry);

        return docEntry;
    }
}
