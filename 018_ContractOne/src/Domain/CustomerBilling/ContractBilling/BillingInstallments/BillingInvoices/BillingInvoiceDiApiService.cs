/*
 * Posts a billing's marketing document to the ERP through the DI API and returns its DocEntry. The
 * document is turned into XML, a document is created from that XML, and the add is skipped when a
 * document with the same integration key already exists. After an add, the document is read back
 * to confirm it was stored. On any failure, a history entry and the payload file are written
 * before the exception is rethrown.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Hists;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Sbo.Documents.Exceptions;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.Settings;
using ContractOne.Domain.Settings.Dtos;
using System;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingInvoices;

/// <summary>
/// Creates the billing's document through the DI API, the same way the release orders are created:
/// on an STA thread, looked up first by integration key, checked after the add, and on failure the
/// billing history and the XML are stored before the error goes on.
/// </summary>
public class BillingInvoiceDiApiService : IBillingInvoiceDiApiService
{
    private readonly ISboDiService _sboDiService;
    private readonly IConnectedUser _connectedUser;
    private readonly IDocumentService _documentService;
    private readonly ITransactionControl _transactionControl;
    private readonly IConnectedSapCompany _connectedSapCompany;
    private readonly IMarketingDocumentService _marketingDocumentService;
    private readonly IBillingInstallmentBillingHistService _billingInstallmentBillingHistService;
    private readonly IBillingInstallmentPayloadStorageService _billingInstallmentPayloadStorageService;

    public BillingInvoiceDiApiService(
        ISboDiService sboDiService,
        IConnectedUser connectedUser,
        IDocumentService documentService,
        ITransactionControl transactionControl,
        IConnectedSapCompany connectedSapCompany,
        IMarketingDocumentService marketingDocumentService,
        IBillingInstallmentBillingHistService billingInstallmentBillingHistService,
        IBillingInstallmentPayloadStorageService billingInstallmentPayloadStorageService)
    {
        _sboDiService = sboDiService;
        _connectedUser = connectedUser;
        _documentService = documentService;
        _transactionControl = transactionControl;
        _connectedSapCompany = connectedSapCompany;
        _marketingDocumentService = marketingDocumentService;
        _billingInstallmentBillingHistService = billingInstallmentBillingHistService;
        _billingInstallmentPayloadStorageService = billingInstallmentPayloadStorageService;
    }

    public int SaveSapDocument(IMarketingDocument marketingDocument, Billing billing, PayloadStorageConfig payloadStorageConfig, Setting setting)
    {
        // The DI API COM objects below are used only after the current thread has been put in STA.
        _documentService.EnsureSTAThread();
        // The file name is built before the try block so the catch can use it. Its form is the
        // object type's name, an underscore, 14 digits of UTC time, then ".xml".
        var fileName = BuildFileName(marketingDocument, "xml");
        // When XML creation itself fails, the payload stored in the catch is this empty string.
        var xml = string.Empty;

        try
        {
            xml = _marketingDocumentService.CreateDocumentXmlFile(marketingDocument);
            var company = GetCompany();
            var document = _sboDiService.CreateDocument(company, marketingDocument.BoObjectTypesEnum, xml);

            try
            {
                // A document already added for this integration key (an earlier attempt) is
                // returned instead of adding it twice.
                var existingDocEntry = _documentService.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(eDocObjectType.Document, marketingDocument.U_C1_IntegrationKey, DocumentSboTypeEnum.Invoice);
                // A non-zero DocEntry means a matching document already exists. It is returned,
                // and the finally block still releases the created COM document.
                if (existingDocEntry != 0) return existingDocEntry;

                var docEntry = _sboDiService.AddDocument(company, document, "");
                // A DocEntry that cannot be read back turns into DocumentNotFoundException, which
                // the catch below records like any other failure.
                if (!_documentService.VerifyDocumentPersistence(marketingDocument.BoObjectTypesEnum, docEntry, company))
                    throw new DocumentNotFoundException(marketingDocument.BoObjectTypesEnum, docEntry);

                return docEntry;
            }
            finally
            {
                // The COM document is released on every exit from the inner try: the early return,
                // the normal return, and a throw.
                _documentService.ReleaseComObject(document);
            }
        }
        catch (Exception ex)
        {
            // The failure goes to the billing's history with the payload file it is stored in, as
            // the release orders record theirs.
            var errorContext = new DocumentErrorContext(payloadStorageConfig, billing, "xml", fileName, xml);
            // All exception messages, inner ones included, are joined with newlines into the
            // history entry.
            _billingInstallmentBillingHistService.SaveHist(new SaveBillingHistContext(errorContext.Billing.Id, 0, errorContext.Extension,
                errorContext.PayloadStorageConfig.ServiceLayerPayloadPath, errorContext.FileName, ex.GetAllMessages("\n")));
            // If saving the history or this file throws, that exception leaves the method in place
            // of the original one.
            _billingInstallmentPayloadStorageService.SaveFile(errorContext.PayloadStorageConfig, errorContext.Payload, errorContext.FileName);
            // A bare throw keeps the original stack trace.
            throw;
        }
    }

    private static string BuildFileName(IMarketingDocument marketingDocument, string extension) => $"{DocObjectType.GetName(marketingDocument.BoObjectTypesEnum)}_{DateTime.UtcNow:yyyyMMddHHmmss}.{extension}";

    /// <summary>
    /// The company comes from the transaction control for the connected company and user;
    /// GetCompany runs inside the try, so a failure here is recorded too.
    /// </summary>
    private SAPbobsCOM.ICompany GetCompany() => _transactionControl.Company<SAPbobsCOM.ICompany>(_connectedSapCompany, _connectedUser, false);
}
