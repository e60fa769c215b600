/*
 * Document service for SAP Business One: it adds invoices through a company, saves marketing
 * documents with or without process authorization, loads documents and fills their parts, checks
 * persistence, and handles COM threading and release.
 */
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.TransactionNotifications;
using SAPbobsCOM;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.TransactionNotifications.ProcessAuthorizationAlternatives;

namespace ContractOne.Domain.Sbo.Documents;

public interface IDocumentService
{
    int AddInvoice(
        ICompany company,
        IDocuments document,
        Settings.Setting setting);

    IProcessAuthorizationAlternativeReturn SaveDocument(
        IMarketingDocument marketingDocument,
        IProcessAuthorizationAlternativeParam procAuthorizationAlternativeParam);

    IProcessAuthorizationAlternativeReturn SaveDocumentWhitoutProcessAuthorization(
        IMarketingDocument marketingDocument);

    Document? GetByKey(int docEntry, eDocObjectType eDocObjectType);

    /// <summary>
    /// Each Fill method takes a Document and fills one part: lines, tax extension, installments,
    /// expenses, down payments to draw, or references. Each part matches one of the Documents
    /// repositories.
    /// </summary>
    void FillLines(Document document);

    void FillTaxExtension(Document document);

    void FillInstallments(Document document);

    void FillExpenses(Document document);

    void FillDownpaymentsToDraw(Document document);

    void FillDocumentRefences(Document document);
    bool ExistOnDatabase(eDocObjectType docObjectType, int docEntry, string xmlFile, ICompany company);
    bool VerifyDocumentPersistence(eDocObjectType docObjectType, int docEntry, ICompany company);

    void EnsureSTAThread();
    void ReleaseComObject(object comObject);

    /// <summary>
    /// Returns its int directly, not a Task, like the IDocumentRepository method of the same name.
    /// </summary>
    int GetDocumentDocEntryByIntegrationKeyAndTypeAsync(
        eDocObjectType eDocObjectType,
        int integrationKey,
        DocumentSboTypeEnum integrationType);
}
