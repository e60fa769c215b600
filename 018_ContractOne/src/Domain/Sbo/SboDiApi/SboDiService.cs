/*
 * Wraps SAP Business One DI API document operations (create, load by key, add, update, close,
 * cancel and invoice cancellation) over ISboDiRepository, turning nonzero result codes into typed
 * exceptions whose message appends the DI error code and description from GetLastError. Most
 * operations come in pairs: one takes a loaded document, the other takes an object type and
 * DocEntry, loads through the throwing GetByKey and delegates. Close and cancel return silently
 * when the document is already in a final state. Invoice cancellation asks the purchase credit
 * note line repository whether the invoice was returned, and UpdateUserField writes one user field
 * with raw SQL shaped for HANA or bracket-quoted syntax.
 */
using ContractOne.Common.Extentions;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Common;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.PurchaseCreditNotes;
using ContractOne.Domain.Sbo.SboDiApi.Exceptions;
using System.Runtime.InteropServices;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.Domain.Sbo.SboDiApi;

public class SboDiService(IServerDate serverDate, IConnectedUser connectedUser, 
                          IConnectedSapCompany connectedSapCompany, ITransactionControl transactionControl, 
                          ISboDiRepository sboDiRepository, IPurchaseCreditNoteLineRepository purchaseCreditNoteLineRepository) : ISboDiService
{
	private readonly IServerDate _serverDate = serverDate;
	private readonly IConnectedUser _connectedUser = connectedUser;
	private readonly IConnectedSapCompany _connectedSapCompany = connectedSapCompany;
	private readonly ITransactionControl _transactionControl = transactionControl;

	private readonly ISboDiRepository _sboDiRepository = sboDiRepository;
	private readonly IPurchaseCreditNoteLineRepository _purchaseCreditNoteLineRepository = purchaseCreditNoteLineRepository;

	/// <summary>
	/// Builds the message attached to every DI exception here: optional text on its own line, then
	/// code and description in brackets; with text X, code 5 and description Y it returns X, a
	/// newline, then [5]-[Y].
	/// </summary>
	public string GetLastError(SAPbobsCOM.ICompany company, string aditionalMessage = "")
	{
		var additionalMessage = string.IsNullOrEmpty(aditionalMessage) ? string.Empty : aditionalMessage + "\n";
		return $"{additionalMessage}[{_sboDiRepository.GetLastErrorCode(company)}]-[{_sboDiRepository.GetLastErrorDescription(company)}]";
	}

	public SAPbobsCOM.IDocuments CreateDocument(SAPbobsCOM.ICompany company, SAPbobsCOM.BoObjectTypes boObjectTypes)
	{
		return _sboDiRepository.GetBusinessObject<SAPbobsCOM.IDocuments>(company, boObjectTypes);
	}

	/// <summary>
	/// Creates an empty document of the given type and fills it from the XML string through its
	/// Browser before returning it.
	/// </summary>
	public SAPbobsCOM.IDocuments CreateDocument(SAPbobsCOM.ICompany company, SAPbobsCOM.BoObjectTypes boObjectTypes, string documentXml)
	{
		var dotc = CreateDocument(company, boObjectTypes);
		dotc.Browser.ReadXml(documentXml, 0);
		return dotc;
	}

	public bool GetByKey(SAPbobsCOM.IDocuments document, int docEntry)
	{
		return _sboDiRepository.GetByKey(document, docEntry);
	}

	/// <summary>
	/// Unlike the bool overload, this never returns false: a miss throws
	/// SboDocumentDoesntFoundException. The two-argument call below binds to the overload without
	/// the optional parameter, so it does not recurse.
	/// </summary>
	public bool GetByKey(SAPbobsCOM.IDocuments document, int docEntry, string msgError = "")
	{
		if (GetByKey(document, docEntry))
			return true;

		var documentDsc = document.GetDocSboDescription();
		// An empty msgError is replaced by a message naming the document type label and number,
		// such as [Pedido de Compra] N°[10].
		msgError = string.IsNullOrEmpty(msgError) ? $"Não foi possível localizar [{documentDsc}] N°[{docEntry}] no SAP." : msgError;
		throw new SboDocumentDoesntFoundException(msgError);
	}

	/// <summary>
	/// Creates a fresh document of the given type and loads it, throwing if DocEntry does not
	/// exist; the close, cancel and invoice-cancel overloads that take a DocEntry rely on this.
	/// </summary>
	public SAPbobsCOM.IDocuments GetByKey(SAPbobsCOM.ICompany company, SAPbobsCOM.BoObjectTypes boObjectTypes, int docEntry, string msgError = "")
	{
		var document = CreateDocument(company, boObjectTypes);
		GetByKey(document, docEntry, msgError);
		return document;
	}

	/// <summary>
	/// Add returns 0 on success, after which the new key is read from the company and converted to
	/// int; this dynamic overload also releases the COM object, so the caller must not use document
	/// afterwards.
	/// </summary>
	public int AddDocument(SAPbobsCOM.ICompany company, dynamic document, string msgError = "")
	{
		if (_sboDiRepository.Add(document) == 0)
		{
			var dotc = _sboDiRepository.GetNewObjectKey(company).To<int>();
			System.Runtime.InteropServices.Marshal.ReleaseComObject(document);
			return dotc;
		}
		// An empty msgError falls back to the localized default; the DI error code and description
		// are appended in both cases.
		msgError = string.IsNullOrEmpty(msgError) ? i18n(SboDocumentAdditionException.DefaultMessage) : msgError;
		throw new SboDocumentAdditionException(GetLastError(company, msgError));
	}

	/// <summary>
	/// Same flow as the dynamic overload, but the document object is not released, so the caller
	/// still owns it and may keep using it.
	/// </summary>
	public int AddDocument(SAPbobsCOM.ICompany company, SAPbobsCOM.IDocuments document, string msgError = "")
	{
		if (_sboDiRepository.Add(document) == 0)
		{
			var dotc = _sboDiRepository.GetNewObjectKey(company).To<int>();
			return dotc;
		}
		msgError = string.IsNullOrEmpty(msgError) ? i18n(SboDocumentAdditionException.DefaultMessage) : msgError;
		throw new SboDocumentAdditionException(GetLastError(company, msgError));
	}

	/// <summary>
	/// Update returning 0 is success; any other code throws with the DI last error appended.
	/// </summary>
	public void UpdateDocument(SAPbobsCOM.ICompany company, dynamic document, string msgError = "")
	{
		if (_sboDiRepository.Update(document) == 0)
			return;

		msgError = string.IsNullOrEmpty(msgError) ? i18n(SboDocumentUpdateException.DefaultMessage) : msgError;
		throw new SboDocumentUpdateException(GetLastError(company, msgError));
	}

	public void UpdateDocument(SAPbobsCOM.ICompany company, SAPbobsCOM.IDocuments document, string msgError = "")
	{
		if (_sboDiRepository.Update(document) == 0)
			return;

		msgError = string.IsNullOrEmpty(msgError) ? i18n(SboDocumentUpdateException.DefaultMessage) : msgError;
		throw new SboDocumentUpdateException(GetLastError(company, msgError));
	}

	/// <summary>
	/// An already closed document is left alone without calling Close; otherwise a nonzero Close
	/// result throws, with the untranslated DefaultMessage as prefix.
	/// </summary>
	public void CloseDocument(SAPbobsCOM.ICompany company, SAPbobsCOM.IDocuments document)
	{
		if (document.IsDocumentClosed() || _sboDiRepository.Close(document) == 0)
			return;

		throw new SboDocumentClosingException(GetLastError(company, SboDocumentClosingException.DefaultMessage));
	}

	public void CloseDocument(SAPbobsCOM.ICompany company, SAPbobsCOM.BoObjectTypes boObjectTypes, int docEntry)
	{
		var document = GetByKey(company, boObjectTypes, docEntry);
		CloseDocument(company, document);
	}

	/// <summary>
	/// Short-circuits in order: an already cancelled or closed document returns without calling
	/// Cancel, so cancelling a closed document is a silent no-op rather than an error.
	/// </summary>
	public void CancelDocument(SAPbobsCOM.ICompany company, SAPbobsCOM.IDocuments document, string msgError = "")
	{
		if (document.IsDocumentCancelled() || document.IsDocumentClosed() || _sboDiRepository.Cancel(document) == 0)
			return;

		msgError = string.IsNullOrEmpty(msgError) ? i18n(SboDocumentCancellationException.DefaultMessage) : msgError;
		throw new SboDocumentCancellationException(GetLastError(company, msgError));
	}

	public void CancelDocument(SAPbobsCOM.ICompany company, SAPbobsCOM.BoObjectTypes boObjectTypes, int docEntry, string msgError = "")
	{
		var document = GetByKey(company, boObjectTypes, docEntry);
		CancelDocument(company, document, msgError);
	}

	/// <summary>
	/// Defaults the error text to the localized cancellation-document message and posts on the
	/// server date unless cancelOnDocDate is set.
	/// </summary>
	public void CancelInvoice(SAPbobsCOM.ICompany company, SAPbobsCOM.IDocuments document, bool cancelOnDocDate = false)
	{ 
		CancelInvoice(company, document, cancelOnDocDate, i18n(SboDocumentAddCancellationDocumentException.DefaultMessage));
	}

	public void CancelInvoice(SAPbobsCOM.ICompany company, SAPbobsCOM.IDocuments document, bool cancelOnDocDate, string msgError)
	{
		// InvoiceWasReturned runs only when the document is not cancelled, and it may itself throw
		// for a purchase invoice whose return exists while the invoice is still open.
		if (document.IsDocumentCancelled() || InvoiceWasReturned(document))
			return;

		// A null from the repository means no cancellation document could be created; this and a
		// nonzero Add both report the same msgError plus the DI error.
		var cancelInvoice = _sboDiRepository.CreateCancellationDocument(document) ?? throw new SboDocumentAddCancellationDocumentException(GetLastError(company, msgError));
		// True copies the source document's DocDate; false asks IServerDate for the date.
		cancelInvoice.DocDate = cancelOnDocDate ? document.DocDate : _serverDate.GetServerDate();
		if (cancelInvoice.Add() != 0)
			throw new SboDocumentAddCancellationDocumentException(GetLastError(company, msgError));
	}

	public void CancelInvoice(SAPbobsCOM.ICompany company, SAPbobsCOM.BoObjectTypes boObjectTypes, int docEntry, bool cancelOnDocDate = false)
	{
		var document = GetByKey(company, boObjectTypes, docEntry);
		CancelInvoice(company, document, cancelOnDocDate);
	}

	/// <summary>
	/// Applies only to purchase invoices; every other type returns false. A return plus a closed
	/// invoice gives true, a return plus an open invoice throws, and no return gives false.
	/// </summary>
	public bool InvoiceWasReturned(SAPbobsCOM.IDocuments document)
	{
		if(!document.IsPurchaseInvoice())
			return false;

		var exist = _purchaseCreditNoteLineRepository.ExistDevolution(document.DocEntry);
		var closed = document.IsDocumentClosed();

		if (exist && !closed)
			throw new ThereIsDevolutionToDocumentOpenException($"Existe devolução para o Documento [{document.GetDocSboDescription()}] Nº [{document.DocEntry}], porém a mesma não está fechada.");

		return closed && exist;
	}
    /// <summary>
    /// Builds a raw UPDATE for one user field, prefixing U_ to the field name and matching by
    /// DocEntry, then runs it through the repository. Single quotes in value are doubled, so it's
    /// becomes it''s; identifier names have their closing delimiter doubled for the dialect, and a
    /// null value, table or field becomes an empty string.
    /// </summary>
    public void UpdateUserField(SAPbobsCOM.ICompany company, string tableName, int docEntry, string userFieldName, string value)
    {
        var safeValue = (value ?? string.Empty).Replace("'", "''");
        var safeTableName = _connectedSapCompany.IsHana
            ? (tableName ?? string.Empty).Replace("\"", "\"\"")
            : (tableName ?? string.Empty).Replace("]", "]]");
        var safeFieldName = _connectedSapCompany.IsHana
            ? (userFieldName ?? string.Empty).Replace("\"", "\"\"")
            : (userFieldName ?? string.Empty).Replace("]", "]]");
        // HANA gets double-quoted identifiers and the other path square brackets; docEntry is an
        // int, so it is inserted unquoted.
        var query = _connectedSapCompany.IsHana
            ? $"UPDATE \"{safeTableName}\" SET \"U_{safeFieldName}\" = '{safeValue}' WHERE \"DocEntry\" = {docEntry}"
            : $"UPDATE [{safeTableName}] SET [U_{safeFieldName}] = '{safeValue}' WHERE [DocEntry] = {docEntry}";

        _sboDiRepository.ExecuteQuery(company, query);
    }
}
