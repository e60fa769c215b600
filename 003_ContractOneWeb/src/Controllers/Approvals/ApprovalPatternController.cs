/*
 * Provides create, read, update and delete operations plus first, previous, next and last
 * navigation for approval patterns, all through IApprovalPatternService and all requiring
 * authorization. When a lookup or navigation call gets null from the service, it throws a plain
 * exception carrying a MessageService message instead of returning 404. The validateQuery action
 * hands the query text from the client to the service and returns the service's verdict.
 */
using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Services.Approvals;
using ContractOne.Web.Models.Approvals;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Approvals
{
    [ApiController]
    [Route("api/approvalPattern")]
    public class ApprovalPatternController : ControllerBase
    {
        private ContractOne.Domain.Services.Approvals.IApprovalPatternService _approvalPatternService;
        public ApprovalPatternController(ContractOne.Domain.Services.Approvals.IApprovalPatternService approvalPatternService)
        {
            _approvalPatternService = approvalPatternService;
        }


        [Authorize]
        [HttpGet]
        [Route("getAll")]
        public IActionResult GetAll()
        {
            var patterns = _approvalPatternService.GetAll();
            return Ok(patterns);
        }

        [Authorize]
        [HttpPost]
        [Route("add")]
        public IActionResult Add(ApprovalPattern pattern)
        {
            // Returns the pattern the service hands back rather than the posted one, so anything
            // the service sets on it reaches the client.
            var newPattern = _approvalPatternService.Add(pattern);

            return Ok(newPattern);
        }

        [Authorize]
        [HttpPost]
        [Route("remove")]
        public IActionResult Remove(ApprovalPattern pattern)
        {
            // Removal is a POST with the full pattern in the body. It answers true only when the
            // service returns without throwing.
            _approvalPatternService.Remove(pattern);
            return Ok(true);
        }

        [Authorize]
        [HttpPut]
        [Route("Update")]
        public IActionResult Update(ApprovalPattern pattern)
        {
            var newPattern = _approvalPatternService.Update(pattern);

            return Ok(newPattern);
        }

        [HttpGet]
        [Authorize]
        [Route("{id}")]
        public IActionResult GetByKey(int id)
        {
            var oModel = _approvalPatternService.GetById(id);
            if (oModel == null)
            {
                // A missing id becomes a System.Exception with the not-found message, not a 404.
                throw new System.Exception(MessageService.Message(MessageSystem.APPROVALPATTERN_NOT_FOUND));
            }
            return Ok(oModel);
        }


        [HttpPost]
        [Authorize]
        [Route("validateQuery")]
        public IActionResult testQuery([FromBody] FlowQuery flowQuery)
        {
            // Only the Query property of the posted FlowQuery is passed on.
            var result = _approvalPatternService.ValidateQuery(flowQuery.Query);
            return Ok(result);
        }

        [HttpGet]
        [Authorize]
        [Route("next/{id}")]
        public IActionResult Next(int id)
        {
            // The service is asked for the pattern after the given id. A null, as at the end of
            // the sequence, throws NEXT_STEP_NOT_FOUND.
            var oModel = _approvalPatternService.Next(id);
            if (oModel == null)
            {
                throw new System.Exception(MessageService.Message(MessageSystem.NEXT_STEP_NOT_FOUND));
            }
            return Ok(oModel);
        }

        [HttpGet]
        [Authorize]
        [Route("previous/{id}")]
        public IActionResult Previous(int id)
        {
            // The mirror of Next: a null before the given id throws PREVIOUS_STEP_NOT_FOUND.
            var oModel = _approvalPatternService.Previous(id);
            if (oModel == null)
            {
                throw new System.Exception(MessageService.Message(MessageSystem.PREVIOUS_STEP_NOT_FOUND));
            }
            return Ok(oModel);
        }

        [HttpGet]
        [Authorize]
        [Route("first")]
        public IActionResult First()
        {
            // When there is no pattern at all, First and Last both throw
            // APPROVALPATTERN_NOT_FOUND.
            var oModel = _approvalPatternService.First();

            if (oModel == null)
            {
                throw new System.Exception(MessageService.Message(MessageSystem.APPROVALPATTERN_NOT_FOUND));
            }

            return Ok(oModel);
        }

        [HttpGet]
        [Authorize]
        [Route("last")]
        public IActionResult Last()
        {
            var oModel = _approvalPatternService.Last();

            if (oModel == null)
            {
                throw new System.Exception(MessageService.Message(MessageSystem.APPROVALPATTERN_NOT_FOUND));
            }

            return Ok(oModel);
        }
    }
}
