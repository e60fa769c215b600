/*
 * Turns application marketing documents into SAP Business One DI API document objects through an
 * XML form, adds them to the company, and reports the resulting DocEntry. SaveDocument wraps the
 * add in approval templates activated from authorization codes and disables those templates again
 * in a finally block. SaveDocumentWhitoutProcessAuthorization adds the document without approval,
 * marks it approved, and then reads it back to confirm it was stored. On failure it saves the XML
 * to disk and throws. Other methods fill a document's child collections from repositories, and
 * every DI document object created here goes through ReleaseComObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using ContractOne.Common.Extentions;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Helpers.FileHelpers;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.ApprovalTemplates;
using ContractOne.Domain.Sbo.Documents.Exceptions;
using ContractOne.Domain.Sbo.SboDiApi;
using ContractOne.Domain.Settings;
using ContractOne.Domain.TransactionNotifications;
using ContractOne.Domain.TransactionNotifications.ProcessAuthorizationAlternatives;
using ContractOne.Domain.Billings;
using SAPbobsCOM;

namespace ContractOne.Domain.Sbo.Documents
{
    public class DocumentService : IDocumentService
    {
        /// <summary>
        /// Both delegates are public and settable, so replacing them changes how ReleaseComObject
        /// detects and frees objects; by default they call the Marshal interop methods.
        /// </summary>
        public Func<object, bool> IsComObjectFunc { get; set; } = Marshal.IsComObject;
        public Action<object> ReleaseComObjectAction { get; set; } = obj => Marshal.ReleaseComObject(obj);

        /// <summary>
        /// ExistOnDatabase writes the document XML to this directory when an added document cannot
        /// be read back.
        /// </summary>
        private const string ErrorDirectoryPath = @"C:\QuasaZo";

        private readonly ILineRepository _lineRepository;
        private readonly IDocumentTaxExtensionRepository _documentTaxExtensionRepository;
        private readonly IDocumentInstallmentRepository _documentInstallmentRepository;
        private readonly IDocumentAdditionalExpensesRepository _documentAdditionalExpensesRepository;
        private readonly IDocumentDownPaymentsToDrawRepository _documentDownPaymentsToDrawRepository;
        private readonly IDocumentReferenceInformationRepository _documentReferenceInformationRepository;
        private readonly IProcessAuthorizationAlternativeRepository _processAuthorizationAlternativeRepository;
        private readonly ITransactionControl _transactionControl;
        private readonly IConnectedSapCompany _connectedSapCompany;
        private readonly IConnectedUser _connectedUser;
        private readonly IDocumentRepository _documentRepository;
        private readonly IApprovalTemplateSboService _approvalTemplateSboService;
        private readonly IMarketingDocumentService _marketingDocumentService;
        private readonly ISboDiService _sboDiService;
        private readonly IFileHelper _fileHelper;

        /// <summary>
        /// Dependencies are stored without null checks, so a missing one fails only when a method
        /// that uses it runs.
        /// </summary>
        public DocumentService(
            ILineRepository lineRepository,
            IDocumentTaxExtensionRepository documentTaxExtensionRepository,
            IDocumentInstallmentRepository documentInstallmentRepository,
            IDocumentAdditionalExpensesRepository documentAdditionalExpensesRepository,
            IDocumentDownPaymentsToDrawRepository documentDownPaymentsToDrawRepository,
            IDocumentReferenceInformationRepository documentReferenceInformationRepository,
            IProcessAuthorizationAlternativeRepository processAuthorizationAlternativeRepository,
            ITransactionControl transactionControl, IConnectedSapCompany connectedSapCompany,
            IConnectedUser connectedUser,
            IDocumentRepository documentRepository,
            IApprovalTemplateSboService approvalTemplateSboService,
            IMarketingDocumentService marketingDocumentService,
            ISboDiService sboDiService,
            IFileHelper fileHelper)
        {
            this._lineRepository = lineRepository;
            this._documentTaxExtensionRepository = documentTaxExtensionRepository;
            this._documentInstallmentRepository = documentInstallmentRepository;
            this._documentAdditionalExpensesRepository = documentAdditionalExpensesRepository;
            this._documentDownPaymentsToDrawRepository = documentDownPaymentsToDrawRepository;
            this._documentReferenceInformationRepository = documentReferenceInformationRepository;
            this._processAuthorizationAlternativeRepository = processAuthorizationAlternativeRepository;
            this._transactionControl = transactionControl;
            this._connectedSapCompany = connectedSapCompany;
            this._connectedUser = connectedUser;
            this._documentRepository = documentRepository;
            this._approvalTemplateSboService = approvalTemplateSboService;
            this._marketingDocumentService = marketingDocumentService;
            this._sboDiService = sboDiService;
            this._fileHelper = fileHelper;
        }

        /// <summary>
        /// Returns an existing invoice instead of adding a new one when the setting asks for that
        /// check and the current line has a base document. For example, BaseEntry 150 with the
        /// repository returning 320 returns 320 and adds nothing, while a result of 0 falls through
        /// to the DI add.
        /// </summary>
        public int AddInvoice(ICompany company, IDocuments document, Setting setting)
        {
            // Verifica se validando se a a compra tem uma nota de entrada criada
            // caso ela exista, será retornado o documento da nota de entrada
            // link para a chamado do sistema id: 22565
            if (setting.CheckIfExistInvoiceWhenBill && document.Lines.BaseEntry != 0)
            {
                // Lines reflects the line the DI API line cursor currently points at, so only that
                // line's BaseEntry is checked.
                int invoiceDocEntry =  this._documentRepository.GetDocEntryInvoice(document.Lines.BaseEntry);

                if (invoiceDocEntry > 0)
                {
                    return invoiceDocEntry;
                }
            }
            return _sboDiService.AddDocument(company, document, "");
        }

        /// <summary>
        /// Builds the DI document from the generated XML and collects authorization codes. It then
        /// activates the matching approval templates, lets CheckForApproval decide the pre-invoice
        /// status, and adds the document. Templates are disabled again even when the add throws.
        /// </summary>
        public IProcessAuthorizationAlternativeReturn SaveDocument(IMarketingDocument marketingDocument, IProcessAuthorizationAlternativeParam procAuthorizationAlternativeParam)
        {
            IProcessAuthorizationAlternativeReturn processAuthorizationAlternativeReturn = new ProcessAuthorizationAlternativeReturn();
            string stringXml = _marketingDocumentService.CreateDocumentXmlFile(marketingDocument);

            ICompany company = _transactionControl.Company<ICompany>(_connectedSapCompany, _connectedUser);
            IDocuments document = _sboDiService.CreateDocument(company, marketingDocument.BoObjectTypesEnum, stringXml);

            IEnumerable<ProcessAuthorizationAlternative> processAuthorizationAlternatives = this._processAuthorizationAlternativeRepository.GetProcessAuthorizations(procAuthorizationAlternativeParam);
            // Only alternatives whose IsValidCodeAuthorization returns true contribute a code,
            // converted to int with To<int>. With no valid alternatives, an empty list is passed
            // to ActiveApprovalTemplate.
            List<int> authoCodes = [];

            foreach(ProcessAuthorizationAlternative processAuthorizationAlternative in processAuthorizationAlternatives)
                if (processAuthorizationAlternative.IsValidCodeAuthorization())
                    authoCodes.Add(processAuthorizationAlternative.CodeAuthorization.To<int>());

            // Declared outside the try so the finally block can tell whether templates were
            // activated. If ActiveApprovalTemplate throws, this stays null and nothing is
            // disabled.
            IEnumerable<ApprovalTemplate> approvalTemplatesOriginals = null;
            try
            {
                approvalTemplatesOriginals = _approvalTemplateSboService.ActiveApprovalTemplate(company, authoCodes);

                // Caso exceda a alçada será feito um lançamento como pre-comunicado
                processAuthorizationAlternativeReturn.PreInvoiceStatusEnum =
                _approvalTemplateSboService.CheckForApproval(document, procAuthorizationAlternativeParam.Remarks);

                // The status is set before the add, so the approval check runs against the
                // document as built, before it is stored.
                processAuthorizationAlternativeReturn.DocEntry = this._sboDiService.AddDocument(company, document, "");

                return processAuthorizationAlternativeReturn;
            }
            finally
            {
                // Runs on success and failure alike, so the COM document object is freed before
                // the templates are restored to their earlier state.
                ReleaseComObject(document);
                if (approvalTemplatesOriginals != null)
                    _approvalTemplateSboService.DisableApprovalTemplates(company, approvalTemplatesOriginals);
            }
        }

        /// <summary>
        /// Adds a document with no approval templates and marks the result Approved before the add
        /// even runs. It then reads the document back through ExistOnDatabase, which throws
        /// DocumentNotFoundException if the read fails.
        /// </summary>
        public IProcessAuthorizationAlternativeReturn SaveDocumentWhitoutProcessAuthorization(
            IMarketingDocument marketingDocument)
        {
            // Runs first so a wrong thread apartment fails before any XML, company or DI object is
            // created.
            EnsureSTAThread();

            IProcessAuthorizationAlternativeReturn processAuthorizationAlternativeReturn = new ProcessAuthorizationAlternativeReturn();
            string stringXml = _marketingDocumentService.CreateDocumentXmlFile(marketingDocument);

            ICompany company = _transactionControl.Company<ICompany>(_connectedSapCompany, _connectedUser, false);
            IDocuments document = _sboDiService.CreateDocument(company, marketingDocument.BoObjectTypesEnum, stringXml);
            
            processAuthorizationAlternativeReturn.PreInvoiceStatusEnum = PreInvoiceStatusEnum.Approved;
            try
            {
                // The chained assignment puts the same DocEntry in the return object and in the
                // local used for the read-back check.
                int docEntry = processAuthorizationAlternativeReturn.DocEntry = this._sboDiService.AddDocument(company, document, "");
				// Its return value is ignored because it either returns true or throws.
				ExistOnDatabase(marketingDocument.BoObjectTypesEnum, docEntry, stringXml, company);

				return processAuthorizationAlternativeReturn;
            }
            finally
            {
                ReleaseComObject(document);
            }
        }

        public Document GetByKey(int docEntry, eDocObjectType eDocObjectType)
        {
            return _documentRepository.GetByKey(docEntry, eDocObjectType);
        }

        public int GetDocumentDocEntryByIntegrationKeyAndTypeAsync(eDocObjectType eDocObjectType, int integrationKey, DocumentSboTypeEnum integrationType)
        {
            return _documentRepository.GetDocumentDocEntryByIntegrationKeyAndTypeAsync(eDocObjectType, integrationKey, integrationType);
        }

        /// <summary>
        /// Clear before AddRange makes the collection mirror the repository result, so repeated
        /// calls do not duplicate lines. DocEntry and DocObjectTypeEnum must already be set,
        /// because they form the lookup key.
        /// </summary>
        public void FillLines(Document document)
        {
            List<Line> lines = _lineRepository.GetByDocEntry(document.DocEntry, document.DocObjectTypeEnum);

            document.Lines.Clear();
            document.Lines.AddRange(lines);
        }

        public void FillTaxExtension(Document document)
        {
            DocumentTaxExtension taxExtension = _documentTaxExtensionRepository.GetByKey(document.DocEntry, document.DocObjectTypeEnum);

            // A missing tax extension becomes an empty instance, so callers can read
            // document.TaxExtension without a null check.
            document.TaxExtension = taxExtension ?? new DocumentTaxExtension();
        }

        /// <summary>
        /// Same replace-in-place pattern as FillLines; installments come from the repository keyed
        /// by DocEntry and object type.
        /// </summary>
        public void FillInstallments(Document document)
        {
            List<DocumentInstallment> installments = _documentInstallmentRepository.GetByDocEntry(document.DocEntry, document.DocObjectTypeEnum);

            document.Installments.Clear();
            document.Installments.AddRange(installments);
        }

        public void FillExpenses(Document document)
        {
            List<DocumentAdditionalExpenses> expenses = _documentAdditionalExpensesRepository.GetByDocEntry(document.DocEntry, document.DocObjectTypeEnum);

            document.Expenses.Clear();
            document.Expenses.AddRange(expenses);
        }

        public void FillDownpaymentsToDraw(Document document)
        {
            List<DocumentDownPaymentsToDraw> downpaymentsToDraw = _documentDownPaymentsToDrawRepository.GetByDocEntry(document.DocEntry, document.DocObjectTypeEnum);

            document.DownPaymentsToDraw.Clear();
            document.DownPaymentsToDraw.AddRange(downpaymentsToDraw);
        }

        /// <summary>
        /// Same replace-in-place pattern, filling DocumentRefenceList from the
        /// reference-information repository.
        /// </summary>
        public void FillDocumentRefences(Document document)
        {
            List<DocumentReferenceInformation> documentRefences = _documentReferenceInformationRepository.GetByDocEntry(document.DocEntry, document.DocObjectTypeEnum);

            document.DocumentRefenceList.Clear();
            document.DocumentRefenceList.AddRange(documentRefences);
        }

		/// <summary>
		/// Returns true when the document reads back. Otherwise it saves the XML under a name built
		/// from the local time to the second, such as DOC_ followed by yyyyMMdd_HHmmss, and throws.
		/// Two failures within the same second produce the same file name.
		/// </summary>
		public bool ExistOnDatabase(ContractOne.Common.Sbo.Documents.eDocObjectType docObjectType, int docEntry, string xmlFile, ICompany company)
		{
			string timestamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
			string xmlFileName = $"DOC_{timestamp}.xml";

			if (!VerifyDocumentPersistence(docObjectType, docEntry, company))
			{
				// The XML is written before the throw, so the content that failed to persist is
				// kept for inspection even though the caller gets an exception.
				this._fileHelper.SaveXml(ErrorDirectoryPath, xmlFileName, xmlFile);
                throw new DocumentNotFoundException(docObjectType, docEntry);
			}

			return true;
		}

		/// <summary>
		/// Returns false without touching the DI API when docEntry is zero or negative. Otherwise
		/// it waits 100 ms, loads a fresh document object of the given type by key, and returns
		/// that result. Any exception from the load counts as not found, so in ExistOnDatabase a
		/// DocEntry of 0 leads straight to the XML save and the throw.
		/// </summary>
		public bool VerifyDocumentPersistence(eDocObjectType docObjectType, int docEntry, ICompany company)
		{
			if (docEntry <= 0)
				return false;

			// Delay to allow transaction/hive to settle before checking existence
			Thread.Sleep(100);

			// A fresh empty DI object is used only as a target for the key lookup and is released
			// in the finally block whatever the outcome.
			IDocuments doc = _sboDiService.CreateDocument(company, docObjectType);
			try
			{
				return this._sboDiService.GetByKey(doc, docEntry);
			}
			catch
			{
				return false; // Document does not exist
			}
			finally
			{
				ReleaseComObject(doc);
			}
		}

		/// <summary>
		/// This method NEEDS to be called to be certain of the sbo-api devolpment behavior.
		/// The exception will be called when the thread or task called is not compatible
		/// with sbo--api
		/// You need to use only Thread and create a new Thread from the caller thread to not get an exception.
		/// You do not need to implement in every call, but verify if the avoided caller is covered.
		/// </summary>
		public void EnsureSTAThread()
		{
			// Only checks the apartment and never switches it. A caller on an MTA or thread-pool
			// thread must start a Thread with SetApartmentState(ApartmentState.STA) set before
			// Start.
			if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
			{
				throw new InvalidOperationException("A operação DI API deve ser executada em um thread STA (Single-Threaded Apartment). Evite usar Task, async/await ou threads secundários com objetos DI API.");
			}
		}
		/// <summary>
		/// Ignores null and non-COM objects. For a COM object, it makes one release call through
		/// ReleaseComObjectAction, which by default decrements the runtime callable wrapper's
		/// reference count once, and any exception from that call is swallowed.
		/// </summary>
		public void ReleaseComObject(object comObject)
        {
            if (comObject != null && IsComObjectFunc(comObject))
            {
                try
                {
                    ReleaseComObjectAction(comObject);
                }
                catch
                {
                    // Ignora erros de liberação, se já liberado
                }
            }
        }
	}
}
