/*
 * Sends a purchase order through the SAPbobsCOM DI API. The marketing document is written to an
 * XML file and loaded into a DI document for the connected company. It is added unless an order
 * with the same integration key and pre-provision type already exists, and a newly added order is
 * checked for persistence before its DocEntry is returned. On any failure the payload file is
 * stored through the payload storage service and the exception is rethrown.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.CustomerBilling.ContractBilling;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Sbo.Documents.Exceptions;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.Settings.Dtos;

namespace ContractOne.Domain.Provisions.InstallmentProvisions.Releases;

public class InstallmentProvisionOrderDiApiService : IInstallmentProvisionOrderDiApiService
{
    private const string XmlExtension = "xml";
    private readonly ISboDiService _sboDiService;
    private readonly IConnectedUser _connectedUser;
    private readonly IDocumentService _documentService;
    private readonly ITransactionControl _transactionControl;
    private readonly IConnectedSapCompany _connectedSapCompany;
    private readonly IMarketingDocumentService _marketingDocumentService;
    private readonly IBillingInstallmentPayloadStorageService _payloadStorageService;

    public InstallmentProvisionOrderDiApiService(ISboDiService sboDiService,
        IConnectedUser connectedUser,
        IDocumentService documentService,
        ITransactionControl transactionControl,
        IConnectedSapCompany connectedSapCompany,
        IMarketingDocumentService marketingDocumentService,
        IBillingInstallmentPayloadStorageService payloadStorageService)
    {
        _sboDiService = sboDiService;
        _connectedUser = connectedUser;
        _documentService = documentService;
        _transactionControl = transactionControl;
        _connectedSapCompany = connectedSapCompany;
        _marketingDocumentService = marketingDocumentService;
        _payloadStorageService = payloadStorageService;
    }

    public int AddPurchaseOrder(IMarketingDocument marketingDocument, PayloadStorageConfig payloadStorageConfig)
    {
        // The thread apartment check comes first because the DI objects are COM objects.
        _documentService.EnsureSTAThread();
        
        var filePath = string.Empty;

        try
        {
            filePath = _marketingDocumentService.CreateDocumentXmlFile(marketingDocument);
            var company = _transactionControl.Company<SAPbobsCOM.ICompany>(_connectedSapCompany, _connectedUser, false);
            
            var document = _sboDiService.CreateDocument(company, marketingDocument.BoObjectTypesEnum, filePath);
            
            try
            {
                // Looking up the integration key first means repeated calls return the existing
                // order's DocEntry instead of adding a second order.
                var existingDocEntry = _documentService.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(
                    eDocObjectType.eDocObject_Order,
                    marketingDocument.U_C1_IntegrationKey,
                    DocumentSboTypeEnum.PreProvision);

                if (existingDocEntry != 0)
                    return existingDocEntry;

                return AddAndVerify(company, document);
            }
            finally
            {
                // The COM document is released on every exit from the inner block, including the
                // early return for an existing order.
                _documentService.ReleaseComObject(document);
            }
        }
        catch (Exception )
        {
            // The stored copy is named after the document object type and the current UTC time to
            // the second, with the xml extension. The original exception is rethrown unchanged.
            var fileName = $"{DocObjectType.GetName(marketingDocument.BoObjectTypesEnum)}_{DateTime.UtcNow:yyyyMMddHHmmss}.{XmlExtension}";
            _payloadStorageService.SaveFile(payloadStorageConfig, filePath, fileName);
            throw;
        }
    }

    /// <summary>
    /// Adds the document and confirms the order can be read back under the returned DocEntry. If it
    /// cannot, a DocumentNotFoundException for that entry is thrown.
    /// </summary>
    private int AddAndVerify(SAPbobsCOM.ICompany company, SAPbobsCOM.IDocuments document)
    {
        var docEntry = _sboDiService.AddDocument(company, document, "");

        if (!_documentService.VerifyDocumentPersistence(eDocObjectType.eDocObject_Order, docEntry, company))
            throw new DocumentNotFoundException(eDocObjectType.eDocObject_Order, docEntry);

        return docEntry;
    }
}
