/*
 * Provides create, read, update and delete for default reasons under api/defaultReasons, and the
 * class-level Authorize attribute makes every action require an authenticated caller. Reads can be
 * narrowed by a reason query value. Creation answers 201 pointing at GetById, deletion answers
 * 204, and GetDefaultReasonPlace exposes a separate lookup.
 */
using ContractOne.Domain.Business_DefaultReason;
using ContractOne.Domain.Settings.DeafultReasons;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Settings.DefaultReasons
{
    [Authorize]
    [ApiController]
    [Route("api/defaultReasons")]
    public class DefaultReasonsController : ControllerBase
    {
        private readonly IDefaultReasonService _defaultReasonService;
        public DefaultReasonsController(IDefaultReasonService defaultReasonService)
        {
            _defaultReasonService = defaultReasonService;
        }

        [HttpGet]
        public IActionResult GetAll([FromQuery] string reason)
        {
            return Ok(_defaultReasonService.GetAll(reason));
        }

        [HttpGet("{id}")]
        public IActionResult GetById(int id)
        {
            return Ok(_defaultReasonService.GetById(id));
        }

        [HttpPost]
        public IActionResult Create([FromBody] DefaultReason defaultReason)
        {
            int id = _defaultReasonService.Create(defaultReason);
            // CreatedAtAction builds the Location header from GetById's route and the new id, so
            // id 14 gives api/defaultReasons/14; the body is the same object that was posted.
            return CreatedAtAction(nameof(GetById), new {id = id}, defaultReason);
        }

        [HttpPut]
        public IActionResult Update([FromBody] DefaultReason defaultReason)
        {
            return Ok(_defaultReasonService.Update(defaultReason));
        }

        [HttpDelete("{id}")]
        public IActionResult Delete(int id)
        {
            _defaultReasonService.Delete(id);
            return NoContent();
        }

        /// <summary>
        /// The literal segment defaultReasonPlace takes precedence over the {id} parameter route,
        /// so it is never parsed as an id.
        /// </summary>
        [HttpGet("defaultReasonPlace")]
        public IActionResult GetDefaultReasonPlace()
        {
            return Ok(_defaultReasonService.GetDefaultReasonPlace());
        }
    }
}
