/*
 * Gives authenticated read access to classification provision types, either the full list or a
 * single entry by id. Both come from the injected service and are returned with a 200 status.
 */
using ContractOne.Domain.Services.Contracts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.ClassificationProvisionTypes
{
    [ApiController]
    [Route("api/classificationProvisionTypes")]
    public class ClassificationProvisionTypesController : ControllerBase
    {
        private readonly IClassificationProvisionTypeService _classificationProvisionTypeService;

        public ClassificationProvisionTypesController(IClassificationProvisionTypeService service)
        {
            _classificationProvisionTypeService = service;
        }

        [Authorize]
        [HttpGet]
        public IActionResult GetAll()
        {
            return Ok(_classificationProvisionTypeService.GetAll());
        }
        
        [Authorize]
        [HttpGet("{id}")]
        public IActionResult GetById(int id)
        {
            // The service result goes to Ok without any check, so an unknown id answers with
            // whatever GetById returns instead of a 404.
            return Ok(_classificationProvisionTypeService.GetById(id));
        }
    }
}
