/*
 * Exposes classifications as an authorized REST resource under api/classifications, with each
 * action handing its input straight to IClassificationService and wrapping the result in an HTTP
 * response. Reads and updates return 200 with the service's result, creation returns 201 pointing
 * at the GetById route, and deletion returns 204. Deletion runs two service calls in order: it
 * loads the entity by id and then passes that object to Remove.
 */
using System.Collections.Generic;
using ContractOne.Domain.Classifications;
using ContractOne.Domain.Common;
using ContractOne.Domain.Services.Classifications;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Classifications
{
    [ApiController]
    [Route("api/classifications")]
    public class ClassificationController : ControllerBase
    {
        private IClassificationService _classificationService;
        public ClassificationController(IClassificationService classificationService)
        {
            _classificationService = classificationService;
        }

        [Authorize]
        [HttpGet]
        public IActionResult GetAll([FromQuery] string name)
        {
            return Ok(_classificationService.GetAll(name));
        }

        [Authorize]
        [HttpGet("{id}")]
        public IActionResult GetById(int id)
        {
            return Ok(_classificationService.GetById(id));
        }

        [Authorize]
        [HttpPost]
        public IActionResult Add([FromBody] Classification classification)
        {
            var classificationId = _classificationService.Add(classification);

            // CreatedAtAction builds the Location header from GetById's route with the new id, so
            // a returned id of 7 gives api/classifications/7, and the body carries that id inside
            // Response<int>.
            return CreatedAtAction(nameof(GetById), new { id = classificationId }, new Response<int>(classificationId));
        }

        [Authorize]
        [HttpPut]
        public IActionResult Update([FromBody] Classification classification)
        {
            // The id to update comes only from the body, since the route has no id segment.
            return Ok(_classificationService.Update(classification));
        }

        [Authorize]
        [HttpDelete("{id}")]
        public IActionResult Delete(int id)
        {
            // Remove takes an entity, not an id, so the record is looked up first; what happens
            // when no classification has that id is left to the service.
            Classification classification = _classificationService.GetById(id);
            _classificationService.Remove(classification);
            return NoContent();
        }

        [Authorize]
        [HttpGet("accountTemplateFields")]
        public IActionResult GetClassificationAccountTemplateFields()
        {

            return Ok(_classificationService.GetClassificationAccountTemplateFields());
        }

        [Authorize]
        [HttpGet("contractLinked/{classificationId}")]
        public IActionResult ExistContractLinkedAtClassification(int classificationId)
        {
            return Ok(_classificationService.ExistContractLinkedAtClassification(classificationId));
        }
    }
}
