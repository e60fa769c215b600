/*
 * Manages contract down payments (advances) from creation through approval to posting in SAP
 * Business One, and cancels them. Add validates the request against the contract, saves the
 * advance with its documents and attachments, and sets its status from the approval sequences
 * configured for down payments. AddProvision needs an advance in Approved status; it builds a
 * down-payment document through the DI API, posts it, and records the DocEntry and pre-invoice
 * status. Cancel reverses an advance and its approval sequence entries, and cancels its draft in
 * SAP. Each write runs inside a transaction taken from the connection control.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.BusinessOne.CenterCosts.Dimensions;
using ContractOne.Domain.BusinessOne.CoditionPayments;
using ContractOne.Domain.BusinessOne.PaymentMethods;
using ContractOne.Domain.Company;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractDownPayments;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helpers;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.ScriptsApproval;
using ContractOne.Domain.Security;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.Classifications;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Domain.Services.Sbo;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.Infra.Archives;
using SAPbobsCOM;
using System.Collections.Generic;
using System.Linq;
using System;
using ContractOne.Domain.Sbo.ApprovalsSboRepository;
using ContractOne.Domain.DocumentsPurchase;
using ContractDownPayment = ContractOne.Domain.Contracts.ContractDownPayments.ContractDownPayment;
using IContractDownPaymentRepository = ContractOne.Domain.Contracts.ContractDownPayments.IContractDownPaymentRepository;
using IContractDownPaymentService = ContractOne.Domain.Services.Contracts.IContractDownPaymentService;
using IContractService = ContractOne.Domain.Services.Contracts.IContractService;

namespace ContractOne.Domain.Business_Contracts
{
    /// <summary>
    /// Most query methods pass straight through to the down-payment repository; the write paths
    /// combine several repositories with the SAP company connection.
    /// </summary>
    public class ContractDownPaymentService : IContractDownPaymentService
    {
        /// <summary>
        /// Dependencies assigned by the first constructor. Every method in this class reads these
        /// underscore-prefixed fields.
        /// </summary>
        private readonly IContractDownPaymentRepository _contractDownPaymentRepository;
        private readonly IClassificationService _classificationService;
        private readonly IConnectionControl _connectionControl;
        private readonly IContractRepository _contractRepository;
        private readonly IContractDownPaymentApprovalSequenceService _contractDownPaymentApprovalSequenceService;
        private readonly IDraftDocumentService _draftDocumentService;
        private readonly ICompanySourceRepository _companySourceRepository;
        private readonly ISettingRepository _settingRepository;
        private readonly IContractDownPaymentDocumentRepository _contractDownPaymentDocumentRepository;
        private readonly IContractDownPaymentDocumentAttachRepository _contractDownPaymentDocumentAttachRepository;
        private readonly IDimensionService _dimensionService;
        private readonly IApproveBySapApprovalRepository _approveBySapApprovalRepository;
        private readonly IAttachmentSboService _attachmentSboService;
        private readonly IScriptApprovalRepository _scriptApprovalRepository;
        private readonly ISboRepository _sboRepository;
        private readonly SboCompany _sboCompany;
        private readonly IApprovalSequenceRepository _approvalSequenceRepository;
        private readonly IPaymentMethodsRepository _paymentMethodsRepository;
        private readonly IConditionPaymentRepository _conditionPaymentRepository;
        private readonly IArchiveRepository _archiveRepository;
        private readonly UserSession _userSession;
        private readonly IContractService _contractService;
        private readonly IApprovalSboRepository _approvalSboRepository;
        /// <summary>
        /// Dependency fields assigned only by the second constructor.
        /// </summary>
        private IContractDownPaymentRepository contractDownPaymentRepository;
        private IClassificationService classificationService;
        private IConnectionControl connectionControl;
        private IContractRepository contractRepository;
        private IContractDownPaymentApprovalSequenceService contractDownPaymentApprovalSequenceService;
        private IDraftDocumentService draftDocumentService;
        private ICompanySourceRepository companySourceRepository;
        private ISettingRepository settingRepository;
        private IContractDownPaymentDocumentRepository contractDownPaymentDocumentRepository;
        private IContractDownPaymentDocumentAttachRepository contractDownPaymentDocumentAttachRepository;
        private IDimensionService dimensionService;
        private IApproveBySapApprovalRepository approveBySapApprovalRepository;
        private IAttachmentSboService attachmentSboService;
        private IScriptApprovalRepository scriptApprovalRepository;
        private ISboRepository sboRepository;
        private SboCompany sboCompany;
        private IApprovalSequenceRepository approvalSequenceRepository;
        private IPaymentMethodsRepository paymentMethodsRepository;
        private IConditionPaymentRepository conditionPaymentRepository;
        private IArchiveRepository archiveRepository;
        private UserSession userSession;
        private IContractService contractService;
        private IApprovalSboRepository approvalSboRepository;

        /// <summary>
        /// Fills the underscore-prefixed fields. Its last two parameters are IApprovalSboRepository
        /// and then IContractService; this order is what tells it apart from the second overload.
        /// </summary>
        public ContractDownPaymentService(IContractDownPaymentRepository contractDownPaymentRepository, IClassificationService classificationService, IConnectionControl connectionControl, IContractRepository contractRepository, IContractDownPaymentApprovalSequenceService contractDownPaymentApprovalSequenceService, IDraftDocumentService draftDocumentService, ICompanySourceRepository companySourceRepository, ISettingRepository settingRepository, IContractDownPaymentDocumentRepository contractDownPaymentDocumentRepository, IContractDownPaymentDocumentAttachRepository contractDownPaymentDocumentAttachRepository, IDimensionService dimensionService, IApproveBySapApprovalRepository approveBySapApprovalRepository, IAttachmentSboService attachmentSboService, IScriptApprovalRepository scriptApprovalRepository, ISboRepository sboRepository, SboCompany sboCompany, IApprovalSequenceRepository approvalSequenceRepository, IPaymentMethodsRepository paymentMethodsRepository, IConditionPaymentRepository conditionPaymentRepository, IArchiveRepository archiveRepository, UserSession userSession, IApprovalSboRepository approvalSboRepository, IContractService contractService)
        {
            this._contractDownPaymentRepository = contractDownPaymentRepository;
            this._classificationService = classificationService;
            this._connectionControl = connectionControl;
            this._contractRepository = contractRepository;
            this._contractDownPaymentApprovalSequenceService = contractDownPaymentApprovalSequenceService;
            this._draftDocumentService = draftDocumentService;
            this._companySourceRepository = companySourceRepository;
            this._settingRepository = settingRepository;
            this._contractDownPaymentDocumentRepository = contractDownPaymentDocumentRepository;
            this._contractDownPaymentDocumentAttachRepository = contractDownPaymentDocumentAttachRepository;
            this._dimensionService = dimensionService;
            this._approveBySapApprovalRepository = approveBySapApprovalRepository;
            this._attachmentSboService = attachmentSboService;
            this._scriptApprovalRepository = scriptApprovalRepository;
            this._sboRepository = sboRepository;
            this._sboCompany = sboCompany;
            this._approvalSequenceRepository = approvalSequenceRepository;
            this._paymentMethodsRepository = paymentMethodsRepository;
            this._conditionPaymentRepository = conditionPaymentRepository;
            this._archiveRepository = archiveRepository;
            this._userSession = userSession;
            this._contractService = contractService;
            this._approvalSboRepository = approvalSboRepository;
        }

        /// <summary>
        /// Takes the same dependencies, but the last two come in the other order (IContractService,
        /// then IApprovalSboRepository). It assigns only the fields without the underscore prefix.
        /// </summary>
        public ContractDownPaymentService(IContractDownPaymentRepository contractDownPaymentRepository, IClassificationService classificationService, IConnectionControl connectionControl, IContractRepository contractRepository, IContractDownPaymentApprovalSequenceService contractDownPaymentApprovalSequenceService, IDraftDocumentService draftDocumentService, ICompanySourceRepository companySourceRepository, ISettingRepository settingRepository, IContractDownPaymentDocumentRepository contractDownPaymentDocumentRepository, IContractDownPaymentDocumentAttachRepository contractDownPaymentDocumentAttachRepository, IDimensionService dimensionService, IApproveBySapApprovalRepository approveBySapApprovalRepository, IAttachmentSboService attachmentSboService, IScriptApprovalRepository scriptApprovalRepository, ISboRepository sboRepository, SboCompany sboCompany, IApprovalSequenceRepository approvalSequenceRepository, IPaymentMethodsRepository paymentMethodsRepository, IConditionPaymentRepository conditionPaymentRepository, IArchiveRepository archiveRepository, UserSession userSession, IContractService contractService, IApprovalSboRepository approvalSboRepository)
        {
            this.contractDownPaymentRepository = contractDownPaymentRepository;
            this.classificationService = classificationService;
            this.connectionControl = connectionControl;
            this.contractRepository = contractRepository;
            this.contractDownPaymentApprovalSequenceService = contractDownPaymentApprovalSequenceService;
            this.draftDocumentService = draftDocumentService;
            this.companySourceRepository = companySourceRepository;
            this.settingRepository = settingRepository;
            this.contractDownPaymentDocumentRepository = contractDownPaymentDocumentRepository;
            this.contractDownPaymentDocumentAttachRepository = contractDownPaymentDocumentAttachRepository;
            this.dimensionService = dimensionService;
            this.approveBySapApprovalRepository = approveBySapApprovalRepository;
            this.attachmentSboService = attachmentSboService;
            this.scriptApprovalRepository = scriptApprovalRepository;
            this.sboRepository = sboRepository;
            this.sboCompany = sboCompany;
            this.approvalSequenceRepository = approvalSequenceRepository;
            this.paymentMethodsRepository = paymentMethodsRepository;
            this.conditionPaymentRepository = conditionPaymentRepository;
            this.archiveRepository = archiveRepository;
            this.userSession = userSession;
            this.contractService = contractService;
            this.approvalSboRepository = approvalSboRepository;
        }

        /// <summary>
        /// Returns whatever the contract service reports from CheckIfContractIsActive for the given
        /// contract id.
        /// </summary>
        public bool CheckIfThereIsARestriction(int contracrId)
        {
            return this._contractService.CheckIfContractIsActive(contracrId);
        }

        /// <summary>
        /// Returns the repository's list of down payments shown for the contract.
        /// </summary>
        public List<ContractDownPayment> GetShowDownPaysByContract(int contractId)
        {
            return this._contractDownPaymentRepository.GetShowDownPaysByContract(contractId);
        }

        /// <summary>
        /// Returns the repository's list of down payments for the contract in its approval view.
        /// </summary>
        public List<ContractDownPayment> GetApproveDownPaysByContract(int contractId)
        {
            return this._contractDownPaymentRepository.GetApproveDownPaysByContract(contractId);
        }
        /// <summary>
        /// Returns one page of a contract's down payments; skip is handed unchanged to the
        /// repository, which applies the paging.
        /// </summary>
        public List<ContractDownPayment> GetByContractIdUsingPagination(int contractId, int skip)
        {
            return this._contractDownPaymentRepository.GetByContractIdUsingPagination(contractId, skip);
        }

        /// <summary>
        /// Returns one page of down payments across all contracts, using the repository's paging
        /// with skip.
        /// </summary>
        public List<ContractDownPayment> GetAllUsingPagination(int skip)
        {
            return this._contractDownPaymentRepository.GetAllUsingPagination(skip);
        }
        /// <summary>
        /// Returns a page of down payments that match both the down payment code and the contract
        /// id.
        /// </summary>
        public List<ContractDownPayment> GetByCodeAndContractId(int id, int contractId, int skip)
        {
            return this._contractDownPaymentRepository.GetByCodeAndContractId(id, contractId, skip);
        }

        /// <summary>
        /// Returns a page of down payments whose code or contract id matches the single value
        /// given.
        /// </summary>
        public List<ContractDownPayment> GetByCodeOrContractId(int code, int skip)
        {
            return this._contractDownPaymentRepository.GetByCodeOrContractId(code, skip);
        }

        /// <summary>
        /// Filters by any of the given status values. A null contractId is passed to the repository
        /// unchanged.
        /// </summary>
        public List<ContractDownPayment> GetByStatus(List<int> status, int skip, int? contractId)
        {
            return this._contractDownPaymentRepository.GetByStatus(status, skip, contractId);
        }

        /// <summary>
        /// Returns the page count for the same status filter used by GetByStatus.
        /// </summary>
        public int GetAllPagesByStatus(List<int> status, int? contractId)
        {
            return this._contractDownPaymentRepository.GetAllPagesByStatus(status, contractId);
        }
        /// <summary>
        /// Returns the page count that goes with GetByContractIdUsingPagination.
        /// </summary>
        public int GetAllPagesOfDownpaymentsByContractId(int contractId, int skip)
        {
            return this._contractDownPaymentRepository.GetAllPagesOfDownpaymentsByContractId(contractId, skip);
        }

        /// <summary>
        /// Returns the page count that goes with GetAllUsingPagination.
        /// </summary>
        public int GetAllPagesOfDownPayments(int skip)
        {
            return this._contractDownPaymentRepository.GetAllPagesOfDownPayments(skip);
        }
        /// <summary>
        /// Returns the status list the repository exposes for down payments.
        /// </summary>
        public List<ContractDownPaymentStatusViewModel> GetAllStatus()
        {
            return this._contractDownPaymentRepository.GetAllStatus();
        }

        /// <summary>
        /// Returns the down payment statuses grouped by the repository for a single contract.
        /// </summary>
        public List<ContractDownPaymentStatusViewModel> GetAllStatusGroupByContractId(int contractId)
        {
            return this._contractDownPaymentRepository.GetAllStatusGroupByContractId(contractId);
        }

        /// <summary>
        /// Checks the user's access to the contract's classification. It does nothing unless
        /// restricting down payments by classification is switched on.
        /// </summary>
        public void ValidClassificationUser(int contractId, string userName)
        {
            // The restriction flag is read again on every call, so a change to the setting applies
            // right away.
            if (this._classificationService.GetClassificationUserRestrictAccess().RestrictDownPaymentByClassification)
            {
                // Resolves which classification the contract belongs to, so the user check is made
                // against that classification.
                int classificationId = this._classificationService.GetClassificationIdByContractId(contractId);
                // The Advances message tells the classification service which area is being
                // checked.
                _classificationService.ValidateClassificationUser(classificationId, userName, MessageSystem.Advances.To<string>());
            }
        }

        /// <summary>
        /// Delegates cancelling a single approval sequence entry; the loop in Cancel(int) calls
        /// this for each entry.
        /// </summary>
        public void Cancel(ContractDownPaymentApprovalSequence contractDownPaymentApprovalSequence)
        {
            this._contractDownPaymentApprovalSequenceService.Cancel(contractDownPaymentApprovalSequence);
        }

        /// <summary>
        /// Persists the down payment as given; callers set status and dates before calling.
        /// </summary>
        public void Update(ContractDownPayment contractDownPayment)
        {
            this._contractDownPaymentRepository.Update(contractDownPayment);
        }

        /// <summary>
        /// Cancels an advance. Returns true on success. Validation failures throw before the
        /// transaction starts; failures inside the transaction return false.
        /// </summary>
        public bool Cancel(int downPaymentId)
        {
            // The user name comes from the session claims and is used only for the classification
            // check.
            var userName = this._userSession.GetUserClaims().UserName;
            // Loads the advance by primary key; the null check that follows turns a missing record
            // into a readable error.
            ContractDownPayment contractDownPayment = this._contractDownPaymentRepository.GetByKey(downPaymentId);
            if (Verify.IsNull(contractDownPayment))
                throw new Exception(MessageService.Message(MessageSystem.AdvanceNotFound, downPaymentId.ToString()));
            // Runs the classification check before any state check, so a user without access gets
            // the access error even for an advance that is already cancelled.
            this.ValidClassificationUser(contractDownPayment.ContractId, userName);
            // Cancelling twice is rejected rather than treated as a no-op.
            if (contractDownPayment.StatusEnum == ContractStatusEnum.Canceled)
                throw new Exception(MessageService.Message(MessageSystem.AdvanceAlreadyCancelled, downPaymentId.ToString()));
            // The contract is needed for its type, which selects the SAP object type for the draft
            // and for the document check below.
            Contract contract = this._contractRepository.GetByKey(contractDownPayment.ContractId);
            if (Verify.IsNull(contract))
                throw new Exception(MessageService.Message(MessageSystem.ContractNotFounded, contractDownPayment.ContractId.ToString()));
            // Blocks cancelling a provisioned advance whose pre-invoice is approved or needs no
            // approval, unless its SAP document at DocEntry is already cancelled. A provisioned
            // advance whose pre-invoice is still pending can be cancelled here.
            if (ContractStatusEnum.PaymentProvisioned.Equals(contractDownPayment.StatusEnum) && (contractDownPayment.IsPreInvoiceApproved() || contractDownPayment.IsPreInvoiceNone()) && !this._contractDownPaymentRepository.HasDocCanceled(contractDownPayment.DocEntry, contract.ContractTypeEnum))
                throw new Exception(MessageService.Message(MessageSystem.AdvanceAlreadyProvisioned, Environment.NewLine, contractDownPayment.DocEntry.ToString()));
            // Opens a local transaction. Complete is called only after every step has succeeded.
            using (IConnectionControl connectionControl = this._connectionControl.StartTrans(null))
            {
                try
                {
                    // When CheckApproval is true, the SAP draft is cancelled: a customer contract
                    // uses the sales down payment object type and any other type uses the purchase
                    // one.
                    if (contractDownPayment.CheckApproval())
                        _draftDocumentService.CancelDraftDocument(contractDownPayment.DocEntry, (contract.ContractTypeEnum == ContractTypeEnum.Customer ? BoObjectTypes.oDownPayments : BoObjectTypes.oPurchaseDownPayments).To<int>());
                    // The update date, source application and Canceled status are all set before
                    // the single Update call.
                    contractDownPayment.DateUpdate = DateTime.Now;
                    contractDownPayment.CreatedByEnum = SourceApplicationEnum.ContractWeb;
                    contractDownPayment.StatusEnum = ContractStatusEnum.Canceled;
                    this.Update(contractDownPayment);
                    // Cancels every approval sequence entry linked to this advance, so none stays
                    // pending for a cancelled advance.
                    foreach (ContractDownPaymentApprovalSequence downPaymentSequence in this._contractDownPaymentApprovalSequenceService.GetListByContractDownPaymentId(contractDownPayment.Id))
                        this.Cancel(downPaymentSequence);
                    // Marks the transaction to commit before returning true.
                    connectionControl.Complete();
                    return true;
                }
                catch (Exception)
                {
                    // Any exception in the transactional block is swallowed and reported as false;
                    // Complete is not reached.
                    return false;
                }
            }
        }

        /// <summary>
        /// Posts an approved advance to SAP Business One as a down-payment invoice and returns the
        /// new document's DocEntry. The advance becomes PaymentProvisioned, with a pre-invoice
        /// status that depends on whether SAP attached approval requests.
        /// </summary>
        public int AddProvision(int downPaymentId)
        {
            // The user name comes from the session claims and is used for the classification check
            // further down.
            var userName = _userSession.GetUserClaims().UserName;
            // Both the advance and the settings are read before the null check. The settings
            // supply UseTaxLogon and SapMultiBranchEnabled for the branch rules below.
            var contractDownPayment = this._contractDownPaymentRepository.GetByKey(downPaymentId);
            Setting setting = this._settingRepository.GetSetting();
            // A missing advance is reported with its id.
            if (contractDownPayment.IsZeroOrNull())
                throw new Exception(MessageService.Message(MessageSystem.AdvanceNotFound, downPaymentId.ToString()));
            // The contract supplies the business partner, currency, project, dimensions and type
            // for the SAP document.
            var contract = this._contractRepository.GetByKey(contractDownPayment.ContractId);
            // A company id of 0 on the advance falls back to the contract's company. For example,
            // an advance with CompanyId 0 on a contract with CompanyId 3 uses company 3.
            int companyId = 0M.Equals((decimal)contractDownPayment.CompanyId) ? contract.CompanyId : contractDownPayment.CompanyId;
            // The company source supplies the branch (BusinessPlaceId) used by the multi-branch
            // checks.
            var companySource = this._companySourceRepository.GetByKey(companyId);
            // A consumer contract posts a sales down payment; any other contract posts a purchase
            // down payment.
            BoObjectTypes invoiceDocumentTypes = contract.IsConstumerContract() ? BoObjectTypes.oDownPayments : BoObjectTypes.oPurchaseDownPayments;
            // Loads the advance's documents, attachments and archive files into
            // contractDownPayment.Documents so they can be attached to the SAP document.
            FillDocuments(contractDownPayment);
            List<ContractDownPaymentDocument> contractDownPaymentDocumentList = contractDownPayment.Documents;
            // Access is checked only after the data has been loaded, but before any SAP object is
            // created.
            ValidClassificationUser(contractDownPayment.ContractId, userName);
            // Only Approved advances can be provisioned; PendingApproval, Canceled or already
            // provisioned ones are rejected here.
            if (!contractDownPayment.StatusEnum.Equals(ContractStatusEnum.Approved))
                throw new Exception(MessageService.Message(MessageSystem.OnlyAdvancesWithStatusApproved, downPaymentId.ToString()));
            // SAP needs a payment terms group, so a GroupCode of 0 is rejected.
            if (contractDownPayment.GroupCode == 0)
                throw new Exception(MessageService.Message(MessageSystem.PaymentConditionIsMandatory, downPaymentId.ToString()));
            // Creates an empty DI API document of the chosen down-payment type on the shared SAP
            // company connection.
            Documents sboDowPay = this._sboRepository.CreateDocument(invoiceDocumentTypes, this._sboCompany);
            // The due date comes from the advance; the partner code and name come from the
            // contract.
            sboDowPay.DocDueDate = contractDownPayment.DueDate;
            sboDowPay.CardCode = contract.CardCode;
            sboDowPay.CardName = contract.CardName;
            // DocDate and TaxDate are both set to the advance's release date in a single chained
            // assignment.
            sboDowPay.DocDate = (sboDowPay.TaxDate = contractDownPayment.ReleaseDate);
            // The project is set on both the header and the current line only when the contract
            // has one.
            if (!string.IsNullOrEmpty(contract.ProjectId))
            {
                sboDowPay.Project = contract.ProjectId;
                sboDowPay.Lines.ProjectCode = contract.ProjectId;
            }
            // When the contract currency is the literal "##", DocCurrency is not set and stays as
            // CreateDocument left it.
            if (!("##".Equals(contract.Currency)))
                sboDowPay.DocCurrency = contract.Currency;
            // A service-type document takes free-text lines with a total rather than item codes.
            sboDowPay.DocType = BoDocumentTypes.dDocument_Service;
            // These user fields link the SAP document back to the contract and the advance.
            sboDowPay.UserFields.Fields.Item("U_ContractId").Value = contract.Id;
            sboDowPay.UserFields.Fields.Item("U_CntDownPaymentId").Value = contractDownPayment.Id.To<string>();
            // Payment terms group, payment method and comments are copied from the advance.
            sboDowPay.PaymentGroupCode = contractDownPayment.GroupCode;
            sboDowPay.PaymentMethod = contractDownPayment.PayMethCod;
            sboDowPay.Comments = contractDownPayment.Comments;
            // Marks the SAP down payment as an invoice-type down payment.
            sboDowPay.DownPaymentType = DownPaymentTypeEnum.dptInvoice;
            // The single line carries a description built from the advance and contract ids, and
            // the advance's DocTotal as the line total.
            sboDowPay.Lines.ItemDescription = string.Format(MessageService.Message(MessageSystem.AdvanceOfContract, contractDownPayment.Id.To<string>(), contractDownPayment.ContractId.To<string>()));
            sboDowPay.Lines.LineTotal = contractDownPayment.DocTotal.To<double>();
            // Copies the contract's cost dimensions onto the document line.
            _dimensionService.FillDimensionLineByContract(sboDowPay, contract);
            // When the tax logon is off and SAP multi-branch is on, a company with no branch
            // (BusinessPlaceId 0) cannot be posted, so an error naming the company is raised.
            if (!setting.UseTaxLogon && setting.SapMultiBranchEnabled && companySource.BusinessPlaceId == 0)
                throw new Exception(string.Format(MessageService.Message(MessageSystem.NoBranchDefinedForCompany, companySource.Id.To<string>(), companySource.CompanyName)));
            // The branch is assigned whenever the tax logon is off. With multi-branch off, a
            // BusinessPlaceId of 0 passes the check above and is assigned as 0.
            if (!setting.UseTaxLogon)
                sboDowPay.BPL_IDAssignedToInvoice = companySource.BusinessPlaceId.To<int>();
            // Attaches every archive file from the advance's documents before the document is
            // added.
            AddAttachmentInInvoice(sboDowPay, contractDownPaymentDocumentList);
            // Gets the approval template codes tied to this advance; they are switched on only for
            // the duration of the posting.
            var modelsIds = _contractDownPaymentRepository.GetApprovalTemplatesCodeAuthorizations(contractDownPayment);
            // The local transaction wraps both the SAP add and the repository update, so a failure
            // rolls back the advance's status change.
            using (IConnectionControl connectionControl = this._connectionControl.StartTrans(null))
            {
                try
                {
                    // Starts an SAP-side transaction on the shared company connection.
                    _connectionControl.StartTransactionSbo(_sboCompany);
                    // ResultDocument is a value filled step by step; HasApprovalTemplate and
                    // DocEntry are recorded on it.
                    ResultDocument doc = default;
                    // Activates the templates through the DI API and keeps the returned value so
                    // the same templates can be disabled afterwards.
                    var ativarApprovalTemplates = _approvalSboRepository.ActiveApprovalTemplatesByDiApi(modelsIds);
                    // Checks the templates before Add, because Add changes the document state.
                    doc.HasApprovalTemplate = HasApprovalTemplate(sboDowPay);
                    // A nonzero return code from Add means failure; SAP's last error message
                    // becomes the exception text.
                    if (sboDowPay.Add() != 0)
                        throw new Exception(_sboCompany.GetSboLastError());
                    // GetKey returns the new document's key as text; it is converted to the int
                    // DocEntry stored on the advance.
                    doc.DocEntry = ((_sboCompany.GetKey().To<int>()));
                    doc.ObjTypeId = sboDowPay.DocObjectCode.ToString();
                    // From here the advance counts as provisioned, which Cancel checks.
                    contractDownPayment.StatusEnum = ContractStatusEnum.PaymentProvisioned;
                    contractDownPayment.DocEntry = doc.DocEntry;
                    // A template id above 0 means SAP raised approval requests for the document.
                    if (sboDowPay.Document_ApprovalRequests.ApprovalTemplatesID > 0)
                    {
                        for (int i = 1; i <= sboDowPay.Document_ApprovalRequests.Count; i++)
                        {
                            sboDowPay.Document_ApprovalRequests.SetCurrentLine(i - 1);
                            // Each approval request gets a Portuguese remark that includes the
                            // contract id.
                            sboDowPay.Document_ApprovalRequests.Remarks = $"Referente ao contrato {contractDownPayment.ContractId}";
                        }
                        // The pre-invoice waits for SAP approval. Cancel treats Pending
                        // differently from Approved and None.
                        contractDownPayment.PreInvoiceStatusEnum = PreInvoiceStatusEnum.Pending;
                    }
                    else
                    {
                        // With no approval request, the pre-invoice counts as approved straight
                        // away.
                        contractDownPayment.PreInvoiceStatusEnum = PreInvoiceStatusEnum.Approved;
                    }
                    // Disables the templates that were activated before the add, using the value
                    // returned by the activation call.
                    _approvalSboRepository.DisableApprovalTemplatesByDiApi(ativarApprovalTemplates);
                    // Persists the status, DocEntry and pre-invoice status, then commits the local
                    // transaction.
                    _contractDownPaymentRepository.Update(contractDownPayment);
                    connectionControl.Complete();
                    return contractDownPayment.DocEntry;
                }
                catch (Exception)
                {
                    // Rolls back the local transaction and rethrows, so the caller sees the
                    // original SAP or repository error.
                    connectionControl.RollBack();
                    throw;
                }
            }
        }

        /// <summary>
        /// True only when GetApprovalTemplates returns 0 (the DI API success code) and the document
        /// also has an approval template id above 0.
        /// </summary>
        public bool HasApprovalTemplate(Documents document)
        {
            return document.GetApprovalTemplates() == 0 && (document.Document_ApprovalRequests.ApprovalTemplatesID > 0);
        }

        /// <summary>
        /// Gathers every archive from every attachment of the given documents into one flat list
        /// and hands it to the SAP attachment service.
        /// </summary>
        private void AddAttachmentInInvoice(Documents sboDowPay, List<ContractDownPaymentDocument> contractDownPaymentDocumentList)
        {
            // An empty document list returns early, so the attachment service is not called at
            // all.
            if (contractDownPaymentDocumentList.IsEmpty())
                return;
            List<Archive> archiveList = new List<Archive>();
            foreach (ContractDownPaymentDocument downPaymentDocument in contractDownPaymentDocumentList)
            {
                // Documents with no attachments are skipped. Each attachment can hold several
                // archives, and all of them are added.
                if (!downPaymentDocument.Attachments.IsEmpty())
                    downPaymentDocument.Attachments.ForEach(c =>
                    {
                        foreach (Archive archive in c.Archives)
                            archiveList.Add(archive);
                    });
            }
            // The attachment service attaches every collected archive to the unposted SAP document
            // in one call.
            this._attachmentSboService.AddAttachmentInDocSbo(sboDowPay, archiveList);
        }

        /// <summary>
        /// Loads the saved documents of an advance, with their attachments and archive contents,
        /// into contractDownPayment.Documents.
        /// </summary>
        private void FillDocuments(ContractDownPayment contractDownPayment)
        {
            var documents = _contractDownPaymentDocumentRepository.GetContractDownPayment(contractDownPayment.Id);
            // When the repository returns null, Documents is left untouched and no attachments are
            // loaded.
            if (Verify.IsNull(documents))
                return;
            foreach (ContractDownPaymentDocument contractDownPaymentDocument in documents)
            {
                // The attachments replace whatever list the document had, and archives are then
                // appended to each attachment.
                var attachments = _contractDownPaymentDocumentAttachRepository.GetByContractDownPaymentAttachDocumentId(contractDownPaymentDocument.Id);
                contractDownPaymentDocument.Attachments = attachments;
                foreach (ContractDownPaymentDocumentAttach downPaymentDocumentAttach in contractDownPaymentDocument.Attachments)
                {
                    // Each attachment holds one ArchiveId, so exactly one archive is loaded and
                    // added per attachment.
                    Archive downPaymentArchive = _archiveRepository.GetByKey(downPaymentDocumentAttach.ArchiveId);
                    downPaymentDocumentAttach.Archives.Add(downPaymentArchive);
                }
            }
            // Documents is assigned only after every attachment has been filled.
            contractDownPayment.Documents = documents;
        }

        /// <summary>
        /// Collects the distinct, nonzero approval model ids produced by every enabled approval
        /// script, in script id order, activates those models, and returns them.
        /// </summary>
        private List<int> ActiveAndCheckApproval()
        {
            // Only scripts whose Enabled value passes Verify.IsBool are used, ordered by id so the
            // merged list follows a stable order.
            var scripts = _scriptApprovalRepository.GetAll().Where(c => Verify.IsBool(c.Enabled)).OrderBy(C => C.Id);
            var modelsIds = new List<int>();
            foreach (var script in scripts)
            {
                try
                {
                    // Each script is evaluated by the repository to produce model ids. Duplicates
                    // across scripts are added only once and zero ids are dropped; for example,
                    // script outputs [5, 0, 7] and [7, 9] give [5, 7, 9].
                    foreach (var id in this._scriptApprovalRepository.GetModelsIds(script.Script))
                    {
                        if (!modelsIds.Any(c => c == id))
                        {
                            if (!0M.Equals((decimal)id))
                            {
                                modelsIds.Add(id);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failing script is rethrown with its id and name so the faulty script can
                    // be identified; the original exception is kept as the inner exception.
                    throw new Exception($"Erro no script {script.Id}-{script.Name}", ex);
                }
            }
            // Activates all collected models in one call, after every script has run.
            _approveBySapApprovalRepository.ActiveModelsApproveBySap(modelsIds);
            return modelsIds;
        }

        /// <summary>
        /// Validates a new advance request against its contract, then saves the advance, its
        /// documents and its approval sequence in one transaction, and returns the new advance id.
        /// </summary>
        public int Add(ContractDownPaymentAdd downPaymentAdd)
        {
            // The user name is taken from the session at the start and is used for the
            // classification check.
            var userName = _userSession.GetUserClaims().UserName;
            int result = 0;
            // A null or empty request object is rejected before any field is read.
            if (downPaymentAdd.IsZeroOrNull())
                throw new Exception(MessageService.Message(MessageSystem.NullObject));
            // Contract id, a positive total and both dates are required. Dates equal to
            // DateTime.MinValue count as not provided.
            if (downPaymentAdd.ContractId == 0)
                throw new Exception(MessageService.Message(MessageSystem.ContractIdIsMandatory));
            if (downPaymentAdd.DocTotal <= 0M)
                throw new Exception(MessageService.Message(MessageSystem.TheAdvanceAmountMustBeGreaterThanZero));
            if (downPaymentAdd.ReleaseDate == DateTime.MinValue)
                throw new Exception(MessageService.Message(MessageSystem.PaymentReleaseDateMustBeInformed));
            if (downPaymentAdd.DueDate == DateTime.MinValue)
                throw new Exception(MessageService.Message(MessageSystem.PaymentDueDateMustBeInformed));
            // The contract must be active, and the advance on its own must not exceed the contract
            // balance.
            var contract = this._contractRepository.GetByKey(downPaymentAdd.ContractId);
            if (!contract.IsActived())
                throw new Exception(MessageService.Message(MessageSystem.TheContractMustBeActive));
            if (downPaymentAdd.DocTotal > contract.Balance)
                throw new Exception(MessageService.Message(MessageSystem.TheAdvanceAmountIsGreaterThanTheContractBalance));
            // Sets every contract tax's base to the advance amount, so the following check uses
            // the contract's TaxTotal after the bases have been changed.
            foreach (var item in contract.Taxes)
            {
                item.TaxBase = downPaymentAdd.DocTotal;
            }
            // The advance plus the contract's TaxTotal must also fit within the balance. For
            // example, with a balance of 1000, an advance of 950 and a TaxTotal of 60, the sum is
            // 1010 and the request is rejected.
            if ((downPaymentAdd.DocTotal + contract.TaxTotal) > contract.Balance)
                throw new Exception(MessageService.Message(MessageSystem.TheAmountOfTheAdvanceAndTaxesWithheldIsGreaterThanTheBalance));
            // A payment condition is checked only when one is given; a 0 or null code falls back
            // to the contract's value in FillDownPayment.
            if (!Verify.IsNullOrZero(downPaymentAdd.GroupCode) && !this._conditionPaymentRepository.ExistConditionPaymentById(downPaymentAdd.GroupCode))
                throw new Exception(MessageService.Message(MessageSystem.ThePaymentConditionIsInvalid));
            // A payment method is checked only when given, and must exist for the contract's
            // business partner.
            if (!Verify.IsNullOrEmpty(downPaymentAdd.PayMethCod) && !this._paymentMethodsRepository.GetExistPayMethCodCardCode(contract.CardCode, downPaymentAdd.PayMethCod))
                throw new Exception(MessageService.Message(MessageSystem.InvalidPaymentMethod));
            // Access is checked after the data checks and before anything is built or saved.
            this.ValidClassificationUser(downPaymentAdd.ContractId, userName);
            // Builds the entity in memory, including documents and attachment archives from the
            // uploaded files.
            ContractDownPayment newDownPayment = this.FillDownPayment(downPaymentAdd, contract);
            using (IConnectionControl connectionControl = this._connectionControl.StartTrans(null))
            {
                try
                {
                    // The repository add returns the new key, which must be on the entity before
                    // child documents and approval entries can refer to it.
                    result = this._contractDownPaymentRepository.Add(newDownPayment);
                    newDownPayment.Id = result;
                    // Documents are saved first; CreateApprovalSequence then sets the status,
                    // which the final Update persists.
                    this.CreateDocuments(newDownPayment);
                    this.CreateApprovalSequence(newDownPayment);
                    this._contractDownPaymentRepository.Update(newDownPayment);
                    // Commits only after the advance, its documents and its approval entries have
                    // all been written.
                    connectionControl.Complete();
                    return result;
                }
                catch (Exception)
                {
                    // Rolls back everything written in this call and rethrows the original error.
                    connectionControl.RollBack();
                    throw;
                }
            }
        }

        /// <summary>
        /// Saves the in-memory documents of a freshly added advance, then their attachments and
        /// archive files, linking each level to the key of the level above.
        /// </summary>
        private void CreateDocuments(ContractDownPayment downPayment)
        {
            // A null or empty document list writes nothing.
            if (Verify.IsNull(downPayment.Documents))
                return;
            if (downPayment.Documents.Count<ContractDownPaymentDocument>() == 0)
                return;

            foreach (ContractDownPaymentDocument downPaymentDocument in downPayment.Documents)
            {
                // The down payment id is stored in the document's ContractDownPaymentDocumentId
                // property before the document is inserted.
                downPaymentDocument.ContractDownPaymentDocumentId = downPayment.Id;
                // The new document key is used as the parent for its attachments.
                int contractDownPaymentDocumentId = _contractDownPaymentDocumentRepository.Add(downPaymentDocument);
                foreach (ContractDownPaymentDocumentAttach downPaymentDocumentAttach in downPaymentDocument.Attachments)
                {
                    // Each attachment is inserted before its archive, so the ArchiveId is not yet
                    // known when the attachment is first saved.
                    downPaymentDocumentAttach.ContractDownPaymentDocumentId = contractDownPaymentDocumentId;
                    _contractDownPaymentDocumentAttachRepository.Add(downPaymentDocumentAttach);
                    foreach (Archive archive in downPaymentDocumentAttach.Archives)
                    {
                        // After each archive insert, the attachment is updated with the new
                        // archive key. With several archives the last key is the one kept;
                        // FillDocuments creates exactly one per attachment.
                        int num = _archiveRepository.Add(archive);
                        downPaymentDocumentAttach.ArchiveId = num;
                        _contractDownPaymentDocumentAttachRepository.Update(downPaymentDocumentAttach);
                    }
                }
            }
        }

        /// <summary>
        /// Maps the request onto a new ContractDownPayment, filling defaults from the contract. The
        /// status is left for CreateApprovalSequence to set.
        /// </summary>
        private ContractDownPayment FillDownPayment(ContractDownPaymentAdd downPaymentAdd, Contract contract)
        {
            ContractDownPayment downPayment = new ContractDownPayment();
            downPayment.ContractId = downPaymentAdd.ContractId;
            downPayment.CompanyId = downPaymentAdd.CompanyId;
            downPayment.DocTotal = downPaymentAdd.DocTotal;
            downPayment.Comments = downPaymentAdd.Comments;
            downPayment.DueDate = downPaymentAdd.DueDate;
            downPayment.PayMethCod = downPaymentAdd.PayMethCod;
            downPayment.ReleaseDate = downPaymentAdd.ReleaseDate;
            // ApprovalByEnum starts as None; CreateApprovalSequence changes it only when no
            // approval sequence applies.
            downPayment.ApprovalByEnum = SourceApplicationEnum.None;
            downPayment.DateUpdate = DateTime.Now;
            // A missing or 0 payment condition takes the contract's GroupNum, so AddProvision
            // later finds a nonzero GroupCode whenever the contract has one.
            if (Verify.IsNullOrZero(downPaymentAdd.GroupCode))
                downPayment.GroupCode = contract.GroupNum.To<int>();
            else
                downPayment.GroupCode = downPaymentAdd.GroupCode;
            // A missing or 0 company id takes the contract's company.
            if (Verify.IsNullOrZero(downPayment.CompanyId))
                downPayment.CompanyId = contract.CompanyId;
            // IsToPay starts at 0, and the record is stamped as created by the web application at
            // the current time.
            downPayment.IsToPay = 0;
            downPayment.CreatedByEnum = SourceApplicationEnum.ContractWeb;
            downPayment.DateAdd = DateTime.Now;
            // The document type is fixed to the DownPayment object type.
            downPayment.TypeDocumentId = (ObjectTypeDocumentEnum.DownPayment).To<int>();
            // Converts the uploaded documents, with their attachment files, into entities that
            // CreateDocuments can save.
            downPayment.Documents = FillDocuments(downPaymentAdd.Documents);
            return downPayment;
        }

        /// <summary>
        /// Turns each uploaded document into an entity holding one attachment per uploaded file,
        /// and one archive per attachment carrying the file contents.
        /// </summary>
        private List<ContractDownPaymentDocument> FillDocuments(List<ContractDownPaymentDocumentAdd> documents)
        {
            List<ContractDownPaymentDocument> paymentDocumentList = new List<ContractDownPaymentDocument>();
            // The documents list is iterated directly, so the request must supply a list, even an
            // empty one.
            foreach (ContractDownPaymentDocumentAdd paymentDocumentAdd in documents)
            {
                ContractDownPaymentDocument downPaymentDocument = new ContractDownPaymentDocument();
                downPaymentDocument.Comments = paymentDocumentAdd.Comments;
                downPaymentDocument.Description = paymentDocumentAdd.Description;
                foreach (ContractDownPaymentDocumentAttachAdd paymentDocumentAttachAdd in paymentDocumentAdd.Attachments)
                {
                    // The file is rejected when Verify returns "ERRO" for either its type or its
                    // name; nothing is kept for this request.
                    if (Verify.FileType(paymentDocumentAttachAdd.FullFileName) == "ERRO")
                        throw new Exception(MessageService.Message(MessageSystem.InvalidFullFileName));
                    if ("ERRO".Equals(Verify.FileName(paymentDocumentAttachAdd.FullFileName)))
                        throw new Exception(MessageService.Message(MessageSystem.InvalidFullFileName));
                    ContractDownPaymentDocumentAttach downPaymentDocumentAttach = new ContractDownPaymentDocumentAttach();
                    // The extension is computed again from the full file name and stored on both
                    // the attachment and the archive.
                    downPaymentDocumentAttach.ExtensionFile = Verify.FileType(paymentDocumentAttachAdd.FullFileName);
                    // FileName keeps the full file name as sent, not only the name part.
                    downPaymentDocumentAttach.FileName = paymentDocumentAttachAdd.FullFileName;
                    Archive archive = new Archive();
                    archive.FileType = Verify.FileType(paymentDocumentAttachAdd.FullFileName);
                    archive.FileName = paymentDocumentAttachAdd.FullFileName;
                    // The archive is dated now, and its contents are loaded from the uploaded file
                    // through SetFileMemory.
                    archive.FileDate = DateTime.Now;
                    archive.SetFileMemory(paymentDocumentAttachAdd.File);
                    // The archive is nested under the attachment; CreateDocuments relies on this
                    // when it writes the ArchiveId back.
                    downPaymentDocumentAttach.Archives.Add(archive);
                    downPaymentDocument.Attachments.Add(downPaymentDocumentAttach);
                }
                paymentDocumentList.Add(downPaymentDocument);
            }
            return paymentDocumentList;
        }

        /// <summary>
        /// Copies the approval sequences configured for down payments onto the new advance as
        /// pending entries, and sets the advance's status to match.
        /// </summary>
        private void CreateApprovalSequence(ContractDownPayment downPayment)
        {
            // Uses only the sequences configured for the DownPayment approval place.
            List<ApprovalSequence> approvalSequenceList = this._approvalSequenceRepository.GetListByApprovalSequenceByPlaceId(ApprovalPlaceEnum.DownPayment.To<int>());
            List<ContractDownPaymentApprovalSequence> downPaymentSequenceList = new List<ContractDownPaymentApprovalSequence>();
            // Ordering by SeqId keeps the entries in approval order when they are saved.
            foreach (ApprovalSequence approvalSequence in approvalSequenceList.OrderBy(c => c.SeqId))
            {
                ContractDownPaymentApprovalSequence downPaymentSequence = new ContractDownPaymentApprovalSequence();
                // Copies the sequence definition, then links the entry to the new advance id,
                // marks it PendingApproval and stamps the current time.
                downPaymentSequence.FillBySequence(approvalSequence);
                downPaymentSequence.ContractDownPaymentId = downPayment.Id;
                downPaymentSequence.StatusEnum = ContractStatusEnum.PendingApproval;
                downPaymentSequence.DateAdd = new DateTime?(DateTime.Now);
                downPaymentSequenceList.Add(downPaymentSequence);
            }
            // When at least one sequence exists, all entries are saved in a single call and the
            // advance waits for approval.
            if (downPaymentSequenceList.Any())
            {
                this._contractDownPaymentApprovalSequenceService.Add(downPaymentSequenceList);
                downPayment.StatusEnum = ContractStatusEnum.PendingApproval;
            }
            else
            {
                // With no configured sequence, the advance is approved straight away and recorded
                // as approved by the web application, so AddProvision can post it.
                downPayment.StatusEnum = ContractStatusEnum.Approved;
                downPayment.ApprovalByEnum = SourceApplicationEnum.ContractWeb;
            }
        }
    }
}
