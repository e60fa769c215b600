/*
 * Serves the approval-flow API: it lists flow entries, counts the signed-in user's pending items
 * for each kind of document, and approves, rejects or sends back batches of flow lines. User
 * identity for counts and actions is read from the UserSession claims rather than trusted from the
 * request. Each batch action folds the posted lines into one ApproveModel and makes a single call
 * to IApprovalFlowService. That model takes its comment from the first line. A separate endpoint
 * asks IPermissionSbo whether the caller may add document approvals.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.BusinessOne.UserPermissions;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Services;
using ContractOne.Web.Models.Approvals;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Linq;
using static ContractOne.Domain.Authorizations.Security;

namespace ContractOne.Web.Controllers.Approvals
{
    [ApiController]
    [Route("api/approvalFlow")]
    public class ApprovalFlowController : ControllerBase
    {
        private readonly IApprovalFlowService _approvalFlowService;
        private readonly UserSession _userSession;
        private readonly IPermissionSbo _permissionSbo;

        public ApprovalFlowController(IApprovalFlowService approvalFlowService,
            UserSession userSession, IPermissionSbo permissionSbo)
        {
            _approvalFlowService = approvalFlowService;
            _userSession = userSession;
            _permissionSbo = permissionSbo;
        }

        [Authorize]
        [HttpGet]
        [Route("getAll")]
        public IActionResult GetAll()
        {
            var approvals = _approvalFlowService.GetAll();
            return Ok(approvals);
        }

        [Authorize]
        [HttpGet("getMyPendingsCountOfDocuments/{userId}/{statusId}/{userName}")]
        public OkObjectResult GetMyPendingsCountOfDocuments(int userId, ApprovalFlowStatusEnum statusId, string userName)
        {
            // Both the user id and the user name given to the service come from the session
            // claims. The only route value passed through is statusId.
            var userClaims = _userSession.GetUserClaims();
            var count = _approvalFlowService.GetDocumentCount(userClaims.UserId, statusId, userClaims.UserName);

            return Ok(count);
        }

        [Authorize]
        [HttpGet("getMyPendingsCountOfContractsApproval/{statusId}/{userName}")]
        public OkObjectResult GetMyPendingsCountOfContractsApproval(ApprovalFlowStatusEnum statusId, string userName)
        {
            // This count and those below follow one pattern: each sends the route status and the
            // session user name to a service method for one kind of document, and returns the
            // number with 200.
            var count = _approvalFlowService.GetContractsCount(statusId, _userSession.GetUserClaims().UserName);

            return Ok(count);
        }

        [Authorize]
        [HttpGet("getMyPendingsCountOfMeasurement/{statusId}/{userName}")]
        public OkObjectResult GetMyPendingsCountOfMeasurement(ApprovalFlowStatusEnum statusId, string userName)
        {
            var count = _approvalFlowService.GetMeasurementsCount(statusId, _userSession.GetUserClaims().UserName);

            return Ok(count);
        }

        [Authorize]
        [HttpGet("getMyPendingsCountOfMeasurementDocs/{statusId}/{userName}")]
        public OkObjectResult GetMyPendingsCountOfMeasurementDocs(ApprovalFlowStatusEnum statusId, string userName)
        {
            var count = _approvalFlowService.GetMeasurementsDocumentsCount(statusId, _userSession.GetUserClaims().UserName);

            return Ok(count);
        }

        [Authorize]
        [HttpGet("getMyPendingsCountOfDisagreement/{statusId}/{userName}")]
        public OkObjectResult GetMyPendingsCountOfDisagreement(ApprovalFlowStatusEnum statusId, string userName)
        {
            var count = _approvalFlowService.GetDisagreementContractsCount(statusId, _userSession.GetUserClaims().UserName);

            return Ok(count);
        }

        [Authorize]
        [HttpGet("getMyPendingsCountOfDownPayment/{statusId}/{userName}")]
        public OkObjectResult GetMyPendingsCountOfDownPayment(ApprovalFlowStatusEnum statusId, string userName)
        {
            var count = _approvalFlowService.GetDownPaymentsCount(statusId, _userSession.GetUserClaims().UserName);

            return Ok(count);
        }

        [Authorize]
        [HttpGet("getMyPendingsAdditiviesCount/{statusId}/{userName}")]
        public OkObjectResult GetMyPendingsAdditiviesCount(ApprovalFlowStatusEnum statusId, string userName)
        {
            var count = _approvalFlowService.GetContractsAdditivesCount(statusId, _userSession.GetUserClaims().UserName);

            return Ok(count);
        }

        [Authorize]
        [HttpGet("getMyPendingsCountOfContractModification/{statusId}/{userName}")]
        public OkObjectResult GetMyPendingsCountOfContractModification(ApprovalFlowStatusEnum statusId, string userName)
        {
            var count = _approvalFlowService.GetContractModificationCount(statusId, _userSession.GetUserClaims().UserName);

            return Ok(count);
        }

        [Authorize]
        [HttpGet("getMyPendingsCountOfRetention/{statusId}/{userName}")]
        public OkObjectResult GetMyPendingsCountOfRetention(ApprovalFlowStatusEnum statusId, string userName)
        {
            var count = _approvalFlowService.GetGuaranteePaymentsCount(statusId, _userSession.GetUserClaims().UserName);

            return Ok(count);
        }

        [Authorize]
        [HttpGet]
        [Route("getAllPlaceId/{placeId}/{statusId}")]
        public IActionResult GetAllPlaceId(string placeId, int statusId)
        {
            var userClaims = _userSession.GetUserClaims();

            // Enum.Parse accepts a member name or a numeric string. For example, "2" becomes the
            // enum value 2 whether or not a member is defined for it, and text matching neither
            // throws ArgumentException. statusId is cast from int without any check.
            var approvals = _approvalFlowService.GetAllApprovalFlow((ApprovalFlowStatusEnum)statusId, (Domain.Approvals.ApprovalPlaceEnum)System.Enum.Parse(typeof(Domain.Approvals.ApprovalPlaceEnum), placeId), userClaims.UserId, userClaims.UserName);
            // The service result is materialized into a list, so it is enumerated once here before
            // serialization.
            var approvalsModel = new List<ApprovalFlow>(approvals.ToList());

            return Ok(approvalsModel);

        }

        [HttpPost]
        [Route("approvalFlow")]
        [Authorize]
        public IActionResult ApprovalFlow(List<ApprovalFlow> approvalFlow)
        {
            // An empty batch is refused with a 400 before any claims are read or the service is
            // called.
            if (approvalFlow.Count == 0)
            {
                return BadRequest("Selecione um Contrato, para Aprovar!");
            }

            var userClaims = _userSession.GetUserClaims();

            var approve = new ApproveModel();
            approve.UserName = userClaims.UserName;
            approve.pass = userClaims.Password;
            // Only the first line's Comments is sent, and it stands for the whole batch. For
            // example, lines with comments "ok", "x" and "y" send "ok". The count check above
            // guarantees a first line exists.
            approve.Comment = approvalFlow.FirstOrDefault().Comments;
            // The whole posted list goes into Lines, so the service acts on every line in one
            // call.
            approve.Lines = approvalFlow;

            // Any exception from the service propagates out of the action, so true is returned
            // only when Approve completes.
            _approvalFlowService.Approve(approve);

            return Ok(true);
        }

        [HttpPost]
        [Route("disaproveFlow")]
        [Authorize]
        public IActionResult DisaproveFlow(List<ApprovalFlow> approvalFlow)
        {
            // Same empty-batch guard as approval, with the rejection message.
            if (approvalFlow.Count == 0)
            {
                return BadRequest("Selecione um Contrato, para Reprovar!");
            }

            var userClaims = _userSession.GetUserClaims();

            var approve = new ApproveModel();
            approve.UserName = userClaims.UserName;
            approve.pass = userClaims.Password;
            // As with approval, the first line's comment applies to every line being rejected.
            approve.Comment = approvalFlow.FirstOrDefault().Comments;
            approve.Lines = approvalFlow;

            _approvalFlowService.Disaprove(approve);

            return Ok(true);
        }

        [HttpPost]
        [Route("correctionFlow")]
        [Authorize]
        public IActionResult CorrectionFlow(List<ApprovalFlow> approvalFlow)
        {
            // Same empty-batch guard, with the correction message.
            if (approvalFlow.Count == 0)
            {
                return BadRequest("Selecione um Contrato, para Corrigir!");
            }

            var userClaims = _userSession.GetUserClaims();

            var approve = new ApproveModel();
            // Unlike the approve and disapprove actions, only the user name is copied from the
            // claims.
            approve.UserName = userClaims.UserName;
            approve.Comment = approvalFlow.FirstOrDefault().Comments;
            approve.Lines = approvalFlow;

            _approvalFlowService.Correction(approve);

            return Ok(true);
        }

        /// <summary>
        /// This action shares the C# name ApprovalFlow with the batch approval but has its own
        /// route. docId and place are not route segments, so a value that is absent from the
        /// request binds as 0.
        /// </summary>
        [HttpPost]
        [Route("approvalFlowHistory")]
        [Authorize]
        public IActionResult ApprovalFlow(int docId, Domain.Approvals.ApprovalPlaceEnum place)
        {
            if (docId == 0)
            {
                return BadRequest(Domain.MessageSystem.PLACE_DOCUMENT_ID_NOT_FOUND);
            }

            // 0 is the enum's default, so a missing or zero place is rejected before the history
            // is read.
            if (place == 0)
            {
                return BadRequest(Domain.MessageSystem.PLACE_APPROVAL_NOT_FOUND);
            }

            var approvalFlowHistoryGrid = _approvalFlowService.GetapprovalFlowHistory(docId, place);

            return Ok(approvalFlowHistoryGrid);
        }

        [Authorize]
        [HttpGet("permissions/open")]
        public IActionResult HasPermissionToAdd()
        {
            // Checks the Add permission on the DocumentApproval security entry and returns the
            // service's answer unchanged.
            var response = this._permissionSbo.HasPermission(ContractOne.Domain.Authorizations.Security.DocumentApproval, PermissionType.Add);

            return Ok(response);
        }
    }
}
