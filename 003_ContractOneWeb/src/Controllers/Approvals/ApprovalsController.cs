/*
 * Handles purchase-document approval for the signed-in approver: it pages through pending
 * documents, shows flow detail, and approves or rejects either a posted list or a single document
 * chosen by DocEntry. For approvals and rejections, the user name and password come from the
 * UserSession claims and go to IApprovalDocumentService, which does the work. The single-document
 * actions first reload the approver's pending list from IDocumentPurchaseRepository and act only
 * on a document found there. A DocEntry that is not pending for this user therefore fails with
 * DOCUMENT_NOT_FOUND. Listing also requires the user to map to an employee record.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.BusinessOne.Employees;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.Approvals;
using ContractOne.Domain.Services.DocumentsPurchase;
using ContractOne.Domain.Users;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Sbo.Documents;

namespace ContractOne.Web.Controllers.Approvals
{
    [ApiController]
    [Route("api/approvals")]
    public class ApprovalsController : ControllerBase
    {
        private IApprovalDocumentService _approvalDocumentService;
        private IDocumentPurchaseRepository _documentPurchaseRepository;
        private IUserSettingsRepository _userSettingsRepository;
        private IEmployeeRepository _employeeRepository;
        private IApprovalFlowService _approvalFlowService;
        private UserSession _userSession;

        public ApprovalsController(IApprovalDocumentService approvalDocumentService,
                                   IDocumentPurchaseService requestPurchaseService,
                                   IUserSettingsRepository userSettingsRepository,
                                   IDocumentPurchaseRepository documentPurchaseRepository,
                                   IEmployeeRepository employeeRepository,
                                   IApprovalPatternRepository approvalPatternRepository,
                                   ContractOne.Domain.Services.Approvals.IApprovalPatternService approvalPatternService,
                                   IApprovalFlowService approvalFlowService,
                                   UserSession userSession)
        {
            _approvalDocumentService = approvalDocumentService;
            _userSettingsRepository = userSettingsRepository;
            _documentPurchaseRepository = documentPurchaseRepository;
            _employeeRepository = employeeRepository;
            _approvalFlowService = approvalFlowService;
            _userSession = userSession;
        }


        [HttpPost]
        [Authorize]
        [Route("pending")]
        public IActionResult GetAll(FilterDocumentsModel filterDocumentsModel)
        {
            var userSession = _userSession.GetUserClaims();
            var userId = userSession.UserId;
            var userName = userSession.UserName;

            var user = _userSettingsRepository.GetByCode(userName);
            var employee = _employeeRepository.GetByUserId(userId);

            // A user with no linked employee gets an exception rather than an empty list.
            if (employee == null)
            {
                throw new System.Exception((MessageService.Message(MessageSystem.EMPLOYEE_NOT_FOUND)));
            }

            // Skip and Take from the posted filter page the pending documents inside the
            // repository query.
            var result = _documentPurchaseRepository.GetAllPendingDocumentsToApprover(userId, filterDocumentsModel.Skip, filterDocumentsModel.Take);

            var approvalsReturn = new ApprovalsReturn();
            // ApprovalsReturn packs the repository result into the response shape. Its
            // RequestsPurchase collection is what the client reads.
            approvalsReturn.Add(result);

            approvalsReturn.RequestsPurchase.OrderByDescending(c => c.ProcessId);

            return Ok(approvalsReturn);
        }

        [HttpPost]
        [Route("aprovalFlowDetail")]
        public IActionResult GetAprovalFLowDetail(DocumentPurchase documentPurchase)
        {
            // The posted purchase document is passed whole to the service, which builds the flow
            // detail.
            var result = _approvalDocumentService.GetDetail(documentPurchase);

            return Ok(result);
        }

        [Route("acceptList")]
        [HttpPost]
        [Authorize]
        public IActionResult Approve(List<Document> documents)
        {
            var userSession = _userSession.GetUserClaims();
            var userName = userSession.UserName;
            var pass = userSession.Password;

            // The per-document outcome is returned as is, so the client can see which documents
            // failed. Unlike ApproveOne, failures are not turned into an exception here.
            var approveReturn = _approvalDocumentService.Approve(documents, userName, pass);

            return Ok(approveReturn);
        }

        [Route("rejectList")]
        [HttpPost]
        [Authorize]
        public IActionResult Disapprove(DocumentRepprovalModel oModel)
        {
            var userSession = _userSession.GetUserClaims();
            var userName = userSession.UserName;
            var pass = userSession.Password;

            // The Remakes text from the posted model is forwarded together with the document list
            // and the session credentials.
            _approvalDocumentService.Disapprove(oModel.Documents, userName,
                            pass, oModel.Remakes);

            return Ok(true);
        }

        [HttpPost]
        [Route("accept")]
        [Authorize]
        public IActionResult ApproveOne(FilterDocumentsModel requestPurchaseModel)
        {
            var userSession = _userSession.GetUserClaims();
            var userId = userSession.UserId;
            var userName = userSession.UserName;
            var password = userSession.Password;

            var user = _userSettingsRepository.GetByCode(userName);

            // The target is looked up among the first 1000 pending documents (skip 0, take 1000).
            // For example, with 1200 pending, a document placed after position 1000 in the
            // repository's order is not found and the call fails as not found.
            var documents = _documentPurchaseRepository.GetAllPendingDocumentsToApprover(userId, 0, 1000).FirstOrDefault(x => x.DocEntry == requestPurchaseModel.DocEntry);

            // default for a reference type is null, so this is the not-found check.
            if (documents == default)
            {
                throw new ContractOneException((MessageService.Message(MessageSystem.DOCUMENT_NOT_FOUND)));
            }

            // The single document is wrapped in a list to reuse the batch approval path.
            var responseApprove = _approvalDocumentService.Approve(new List<Document>() { documents }, userName, password);

            // When the batch result reports errors, only the first failure's message is raised, as
            // a ContractOneException.
            if (responseApprove.ContainErros)
            {
                throw new ContractOneException(responseApprove.Fails.FirstOrDefault().Error.Message);
            }

            return Ok(responseApprove);
        }

        [HttpPost]
        [Route("reject")]
        [Authorize]
        public IActionResult DisapproveOne(FilterDocumentsModel requestPurchaseModel)
        {
            var userSession = _userSession.GetUserClaims();
            var userId = userSession.UserId;
            var userName = userSession.UserName;
            var password = userSession.Password;

            var user = _userSettingsRepository.GetByCode(userName);

            // The same 1000-document window applies when finding the document to reject.
            var documents = _documentPurchaseRepository.GetAllPendingDocumentsToApprover( userId, 0, 1000).FirstOrDefault(x => x.DocEntry == requestPurchaseModel.DocEntry);

            if (documents == default)
            {
                throw new ContractOneException((MessageService.Message(MessageSystem.DOCUMENT_NOT_FOUND)));
            }

            // The filter model's Comments carries the rejection comment. True is returned once the
            // service call completes.
            _approvalDocumentService.Disapprove(new List<Document>() { documents }, userName, password, requestPurchaseModel.Comments);

            return Ok(true);
        }

    }
}
