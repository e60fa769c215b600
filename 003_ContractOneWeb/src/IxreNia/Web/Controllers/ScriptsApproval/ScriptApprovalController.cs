/*
 * Manages approval scripts through the script-approval service. Add, remove, update, test and
 * bulk-remove all come in as POSTs, with reads for one script, all scripts and the script model.
 * The write actions send back true once the service returns, so failures show only as exceptions
 * from the service. Every action requires authentication.
 */
using ContractOne.Domain.ScriptsApproval;
using ContractOne.Domain.Services.ScriptsApproval;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace IxreNia.Web.Controllers.ScriptsApproval
{
    [ApiController]
    [Route("api/scriptapproval")]
    public class ScriptApprovalController : ControllerBase
    {
        private IScriptApprovalService _scriptApprovalService;

        public ScriptApprovalController(IScriptApprovalService scriptApprovalService)
        {
            _scriptApprovalService = scriptApprovalService;
        }

        [Authorize]
        [HttpPost]
        [Route("createScript")]
        public IActionResult CreateScriptApproval(ScriptApproval scriptApproval)
        {
            _scriptApprovalService.Add(scriptApproval);
            return Ok(true);
        }

        [Authorize]
        [HttpPost]
        [Route("removeScript")]
        public IActionResult Remove(ScriptApproval scriptApproval)
        {
            _scriptApprovalService.Remove(scriptApproval);
            return Ok(true);
        }

        [Authorize]
        [HttpPost]
        [Route("updateScript")]
        public IActionResult UpdateScriptApproval(ScriptApproval scriptApproval)
        {
            _scriptApprovalService.Update(scriptApproval);
            return Ok(true);
        }

        [Authorize]
        [HttpPost]
        [Route("TestScript")]
        public IActionResult TestScript(ScriptApproval scriptApproval)
        {
           // Success is reported as true once the call returns. This action reads nothing from the
           // service's outcome.
           _scriptApprovalService.TestScriptApproval(scriptApproval);
            return Ok(true);
        }

        [Authorize]
        [HttpPost]
        [Route("removeFromList")]
        public IActionResult RemoveScripts(List<ScriptApproval> scripts)
        {
            // The list comes from the request body and is removed in one call.
            _scriptApprovalService.RemoveRange(scripts);
            return Ok(true);
        }

        [Authorize]
        [HttpGet]
        [Route("{id}")]
        public IActionResult Get(int id)
        {
            var response = _scriptApprovalService.GetById(id);
            return Ok(response);
        }

        [Authorize]
        [HttpGet]
        public IActionResult GetAll()
        {
            // This action answers GET on the bare controller route.
            var response = _scriptApprovalService.GetAll();
            return Ok(response);
        }


        [Authorize]
        [HttpGet]
        [Route("model")]
        public IActionResult GetScriptModel()
        {
            var model = _scriptApprovalService.GetScriptModel();
            return Ok(model);
        }

    }

}
