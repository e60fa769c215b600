/*
 * Returns the approval sequence of one document at one approval place. Authorization is required
 * for every action at class level. Both route ids go to IApprovalSequenceService unchanged, and
 * its response is returned with 200.
 */
using ContractOne.Domain.Approvals.ApprovalFlowModels;
using ContractOne.Domain.Services;
using ContractOne.Domain.Services.Approvals;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Approvals
{
    [Authorize]
    [ApiController]
    [Route("api/[controller]")]
    public class ApprovalSequenceController : ControllerBase
    {
        private readonly IApprovalSequenceService _approvalSequenceService;
        private readonly UserSession _userSession;

        public ApprovalSequenceController(IApprovalSequenceService approvalSequenceService, UserSession userSession)
        {
            _approvalSequenceService = approvalSequenceService;
            _userSession = userSession;
        }

        [HttpGet("getByDocIdAndPlaceId/{docId}/{placeId}")]
        public OkObjectResult GetApprovalSequence(int docId, int placeId)
        {
            // placeId is taken as an int here, whereas ApprovalFlowController parses it from text
            // into ApprovalPlaceEnum.
            var response = _approvalSequenceService.GetByDocIdAndPlaceId(docId, placeId);

            return Ok(response);
        }
    }
}
