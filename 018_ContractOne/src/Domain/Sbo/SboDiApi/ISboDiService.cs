/*
 * Higher-level DI API document service: it creates, loads, adds, updates, closes and cancels
 * documents, and turns the company's last error into a message with optional extra text. Most
 * methods take an msgError string that defaults to empty.
 */
using SAPbobsCOM;

namespace ContractOne.Domain.Sbo.SboDiApi;

public interface ISboDiService
{
    string GetLastError(ICompany company, string aditionalMessage = "");

    #region IDocuments

    IDocuments CreateDocument(ICompany company, BoObjectTypes boObjectTypes);

    IDocuments CreateDocument(ICompany company, BoObjectTypes boObjectTypes, string documentXml);

    /// <summary>
    /// There are two GetByKey overloads on a document; a call with only a document and a DocEntry
    /// binds to this one, because C# prefers the overload with no defaulted parameter.
    /// </summary>
    bool GetByKey(IDocuments document, int docEntry);

    bool GetByKey(IDocuments document, int docEntry, string msgError = "");

    IDocuments GetByKey(ICompany company, BoObjectTypes boObjectTypes, int docEntry, string msgError = "");

    int AddDocument(ICompany company, object document, string msgError = "");

    int AddDocument(ICompany company, IDocuments document, string msgError = "");

    void UpdateDocument(ICompany company, object document, string msgError = "");

    void UpdateDocument(ICompany company, IDocuments document, string msgError = "");

    void CloseDocument(ICompany company, IDocuments document);

    void CloseDocument(ICompany company, BoObjectTypes boObjectTypes, int docEntry);

    void CancelDocument(ICompany company, IDocuments document, string msgError = "");

    void CancelDocument(ICompany company, BoObjectTypes boObjectTypes, int docEntry, string msgError = "");

    /// <summary>
    /// cancelOnDocDate defaults to false; the four-argument overload makes msgError required.
    /// </summary>
    void CancelInvoice(ICompany company, IDocuments document, bool cancelOnDocDate = false);

    void CancelInvoice(ICompany company, IDocuments document, bool cancelOnDocDate, string msgError);

    void CancelInvoice(ICompany company, BoObjectTypes boObjectTypes, int docEntry, bool cancelOnDocDate = false);

    bool InvoiceWasReturned(IDocuments document);

    /// <summary>
    /// Writes one user field value, given as a string, on the row with that DocEntry in the named
    /// table.
    /// </summary>
    void UpdateUserField(ICompany company, string tableName, int docEntry, string userFieldName, string value);

    #endregion
}
