/*
 * Approves or rejects batches of pending purchase documents through the SBO approval service,
 * writing a history entry for each document and collecting per-document success or failure in a
 * DocumentApprovalException result. Approve and Disapprove each open an outer transaction, start
 * an SBO transaction on the shared company, and process documents oldest first by DateAdd. They
 * roll back the whole batch if any document failed and complete it otherwise. When the SBO version
 * supports authorizer substitutes, an approval may run under a substitute user's stored
 * credentials. GetDetail builds an approval flow detail with a fallback lookup.
 */
using ContractOne.Business.Historic;
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Company;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.History;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.ApprovalsSboRepository;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Services.Approvals;
using ContractOne.Domain.Services.DocumentsPurchase;
using ContractOne.Domain.Users;
using ApprovalTemplate = SAPbobsCOM.ApprovalTemplate;

namespace ContractOne.Business.Approvals
{
    public class ApprovalDocumentService : IApprovalDocumentService
    {
        /// <summary>
        /// Confirmation status for approvals, passed both to the web-approval log and to the
        /// confirmation update; the "N" constant below is the rejection counterpart used by
        /// Disapprove.
        /// </summary>
        private const string STATUS_DOC_CONFIRMATION_APPROVAL = "Y";
        private const string STATUS_DOC_CONFIRMATION_REPROVAL = "N";

        /// <summary>
        /// Result of the current Approve or Disapprove call, shared with the helper methods. It is
        /// replaced at the start of each call, so it only reflects the latest batch.
        /// </summary>
        private DocumentApprovalException<Document> _documentApprovalException;
        private IHistoricService _hitoricService;
        private IDocumentPurchaseRepository _documentPurchaseRepository;
        private IApproveBySapApprovalRepository _approveBySapApprovalRepository;
        private IConnectionControl _connectionControl;
        private SboCompany _sboCompany;
        private IApprovalSboRepository _approvalSboRepository;
        private IUserRepository _userRepository;
        private IApprovalSubstituteCredentialService _approvalSubstituteCredentialService;
        private ISboVersionRepository _sboVersionRepository;
        /// <summary>
        /// A second IDocumentPurchaseRepository, taken from its own constructor argument; it is
        /// used only for the IsAutorized check in TryApprove.
        /// </summary>
        private IDocumentPurchaseRepository _requestPurchaseRepository;

        public ApprovalDocumentService(IUserRepository userRepository, ICompanySourceRepository companyRepository, IDocumentPurchaseService requestPurchaseService, IHistoricService hitoricService, IDocumentPurchaseRepository documentPurchaseRepository, IApproveBySapApprovalRepository approveBySapApprovalRepository, IConnectionControl connectionControl, SboCompany sboCompany, IApprovalSboRepository approvalSboRepository, IApprovalSubstituteCredentialService approvalSubstituteCredentialService, ISboVersionRepository sboVersionRepository, IDocumentPurchaseRepository requestPurchaseRepository)
        {
            _hitoricService = hitoricService;
            _documentPurchaseRepository = documentPurchaseRepository;
            _approveBySapApprovalRepository = approveBySapApprovalRepository;
            _connectionControl = connectionControl;
            _sboCompany = sboCompany;
            _approvalSboRepository = approvalSboRepository;
            _userRepository = userRepository;
            _approvalSubstituteCredentialService = approvalSubstituteCredentialService;
            _sboVersionRepository = sboVersionRepository;
            _requestPurchaseRepository = requestPurchaseRepository;
        }

        public DocumentApprovalException<Document> Approve(List<Document> pendingDocuments, string userCode, string userPass)
        {
            // The outer transaction wraps the whole batch; its work is committed only through
            // Complete when no document failed.
            using (var connectionControl = _connectionControl.StartTrans(null))
            {
                _documentApprovalException = new DocumentApprovalException<Document>();

                // Opens the SBO-side transaction on the shared company before any document is
                // processed.
                _connectionControl.StartTransactionSbo(_sboCompany);

                // OrderBy plus ToList builds a new sorted list, so the caller's list keeps its
                // order. Documents added on days 3, 1 and 2 are handled in the order 1, 2, 3.
                pendingDocuments = pendingDocuments.OrderBy(c => c.DateAdd).ToList();
                foreach (Document document in pendingDocuments)
                {
                    // Each document gets its own try, so a failure is recorded and the loop moves
                    // on; the credential error handled below is the exception.
                    try
                    {
                        // The version check runs again for every document.
                        if (_sboVersionRepository.Get().IsVersionSupportAuthorizerSubstitute())
                        {
                            // The caller's code is resolved to its numeric USERID as a string.
                            // Together with the document's WddCode, it is used to ask for the
                            // authorizer substitute.
                            var user = (_userRepository.GetByCode(userCode).USERID.ToString()) ?? "0";
                            int wddCode = document.WddCode;
                            string code = _documentPurchaseRepository.CodigoUserAuthorizerSubstitute(user, wddCode);
                            // "0" means no substitute was found, so the caller approves with their
                            // own password. A code equal to the caller's id means the caller is
                            // the authorizer. Any other code means approval runs as that
                            // substitute.
                            if(code != "0")
                            {
                                if (code != user)
                                {
                                    // The substitute code is parsed with To<int>, and that user's
                                    // stored password is fetched to sign the SAP approval in their
                                    // name.
                                    User userSubs = _userRepository.GetById(code.To<int>());
                                    var credentialSubs = _approvalSubstituteCredentialService.GetByPassWordUserId(userSubs.USERID);

                                    TryApprove(userSubs.USER_CODE, credentialSubs, document);
                                    // History is attributed to the calling userCode, not to the
                                    // substitute that signed the approval.
                                    AddAprovalHistory(document, userCode);
                                    _documentApprovalException.Success.Add(document);
                                }
                                else
                                {
                                /*aprova documento mesmo ele não sendo usuario substituto*/
                                    TryApprove(userCode, userPass, document);
                                    AddAprovalHistory(document, userCode);
                                    _documentApprovalException.Success.Add(document);
                                }
                            }
                            else
                            {
                                /*aprova documento mesmo ele não sendo usuario substituto*/
                                TryApprove(userCode, userPass, document);
                                AddAprovalHistory(document, userCode);
                                _documentApprovalException.Success.Add(document);
                            }
                        }
                        else
                        {
                            TryApprove(userCode, userPass, document);
                            AddAprovalHistory(document, userCode);
                            _documentApprovalException.Success.Add(document);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An error with exactly this message text escapes the loop as a
                        // substitute-password error. Because it is thrown inside the using block,
                        // neither Complete nor the result return is reached. Any other text, even
                        // with different spacing, falls through to AddError.
                        if(ex.Message == "Código do usuário ou senha está incorreta   [Mensagem 131-93]")
                        {
                            throw new Exception(MessageService.Message(MessageSystem.ErrorUserSubstitutePassword));
                        }
                        _documentApprovalException.AddError(ex, document);
                    }
                }

                // A single failure rolls back every document, including those already added to
                // Success. The returned object then lists both the successes and the errors.
                if (_documentApprovalException.ContainErros)
                {
                    connectionControl.RollBack();
                    return _documentApprovalException;
                }
                connectionControl.Complete();
                return _documentApprovalException;
            }
        }

        private void AddAprovalHistory(Document document, string userCode)
        {
            RequestPurchaseHist requestPurchaseHist = new RequestPurchaseHist(document, MessageService.Message(MessageSystem.Approved), userCode);

            _hitoricService.Add(requestPurchaseHist);
        }

        /// <summary>
        /// Steps run in this order: reset the document's approval state, call the SAP approval
        /// service, update confirmation if authorized, save the draft into a document, then disable
        /// the templates returned by the approval call. A throw at any step skips the rest, and
        /// Approve records it.
        /// </summary>
        private void TryApprove(string userCode, string userPass, Document document)
        {
            _approvalSboRepository.UpdateDocumentApprovalByEnum(document.DocEntry, document.ObjType.To<int>(), document.draftKey);

            var approvalList = ApproveBySapApprovalService(document, userCode, userPass, BoApprovalRequestDecisionEnum.ardApproved, STATUS_DOC_CONFIRMATION_APPROVAL);

            // The confirmation update runs only when the repository reports this DocEntry as
            // authorized for the purchase-request object type.
            if (_requestPurchaseRepository.IsAutorized(document.DocEntry, ObjectType.oPurchaseRequest))
            {
                /* atualiza a confirm do documento atual e do documento relacionado*/
                _approvalSboRepository.UpdateDocConfirmationIsAutorizedApproval(document, userCode, userPass, STATUS_DOC_CONFIRMATION_APPROVAL);
            }

            // The draft is turned into a document only after the approval decision and
            // confirmation have been written.
            _documentPurchaseRepository.SaveDraftToDocument(document);
            /*desativa solicitações em processo de resposta "r1"  */
            _approvalSboRepository.DisableApprovalTemplatesByDiApi(approvalList);

        }

        private List<ApprovalTemplate> ApproveBySapApprovalService(Document document, string userCode, string password, BoApprovalRequestDecisionEnum decision, string status, string remakes = "")
        {
            // The log row is written before the service call, so it exists even when the call then
            // throws.
            _approvalSboRepository.InsertLogWebApproval(document, userCode, password, status);
            // Returns the approval templates that the callers pass to
            // DisableApprovalTemplatesByDiApi.
            return _approveBySapApprovalRepository.ApproveBySapApprovalService(document, userCode, password, decision, remakes);
        }

        /// <summary>
        /// Uses the same transaction, ordering and rollback rules as Approve, but with no
        /// substitute handling. Every exception, including credential errors, is recorded per
        /// document instead of aborting the batch.
        /// </summary>
        public DocumentApprovalException<Document> Disapprove(List<Document> pendingDocuments, string userCode, string userPass, string remakes)
        {
            using (var connectionControl = _connectionControl.StartTrans(null))
            {
                _documentApprovalException = new DocumentApprovalException<Document>();

                _connectionControl.StartTransactionSbo(_sboCompany);

                pendingDocuments = pendingDocuments.OrderBy(c => c.DateAdd).ToList();
                foreach (Document document in pendingDocuments)
                {
                    try
                    {
                        var approvalList =  ApproveBySapApprovalService(document, userCode, userPass, BoApprovalRequestDecisionEnum.ardNotApproved, STATUS_DOC_CONFIRMATION_REPROVAL, remakes);
                        AddDisaprovalHistory(document, remakes, userCode);
                        // The document is added to Success before its templates are disabled. If
                        // disabling throws, it also gets an error, so ContainErros triggers the
                        // rollback.
                        _documentApprovalException.Success.Add(document);
                        /*desativa solicitações em processo de resposta "r1"  */
                        _approvalSboRepository.DisableApprovalTemplatesByDiApi(approvalList);
                    }
                    catch (Exception ex)
                    {
                        _documentApprovalException.AddError(ex, document);
                    }
                }

                if (_documentApprovalException.ContainErros)
                {
                    connectionControl.RollBack();
                    return _documentApprovalException;
                }
                connectionControl.Complete();
                return _documentApprovalException;
            }
        }

        private void AddDisaprovalHistory(Document document, string remake, string userCode)
        {
            // The history text is the Rejected message, " - ", and then the remark. For example,
            // the remark "price too high" gives "<Rejected> - price too high"; an empty remark
            // leaves a trailing " - ".
            RequestPurchaseHist requestPurchaseHist = new RequestPurchaseHist(document, MessageService.Message(MessageSystem.Rejected) + " - " + remake, userCode);

            _hitoricService.Add(requestPurchaseHist);
        }

        public ApprovalFlowDetail GetDetail(DocumentPurchase documentPurchase)
        {
            // The primary lookup is tried first. Its history comes from GetHistorical; the
            // alternative lookup pairs with GetHistoricalAlternative.
            ApprovalFlowDetail? approvalFlowDetail = _documentPurchaseRepository.GetFlowDetail(documentPurchase);

            if (approvalFlowDetail == null)
            {

                approvalFlowDetail = _documentPurchaseRepository.GetFlowDetailAlternative(documentPurchase);

                // When both lookups return null, the document is reported as created without an
                // approval process.
                if (approvalFlowDetail == null) throw new Exception(MessageService.Message(MessageSystem.DocumentCreatedWithoutArrivalProcess));

                approvalFlowDetail.Historical = _documentPurchaseRepository.GetHistoricalAlternative(documentPurchase);
            }

            else
            {
                approvalFlowDetail.Historical = _documentPurchaseRepository.GetHistorical(documentPurchase);
            }

            return approvalFlowDetail;
        }
        
        public decimal GetQuanity(int docLineId)
        {
            return 0;
        }
    }
}
