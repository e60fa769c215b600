/*
 * Gives read-only access to sales persons under api/salesPerson: the full list, or one person by
 * integer id, both taken straight from the injected repository.
 */
using Microsoft.AspNetCore.Mvc;
using ContractOne.Domain.BusinessOne.SalesPersons;

namespace ContractOne.Web.Controllers.BusinessOne.SalesPersons
{
    [ApiController]
    [Route("api/salesPerson")]
    public class SalesPersonController: ControllerBase
    {
        private ISalesPersonRepository _salesPersonRepository;

        public SalesPersonController(ISalesPersonRepository salesPersonRepository)
        {
            _salesPersonRepository = salesPersonRepository;
        }

        [HttpGet]
        public IActionResult GetAll()
        {
            var result = _salesPersonRepository.GetAll();
            return Ok(result);
        }
        
        [HttpGet("{id}")]
        public OkObjectResult GetById(int id)
        {
            var result = _salesPersonRepository.GetById(id);
            return Ok(result);
        }
    }
}
