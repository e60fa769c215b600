/*
 * Returns, under GET api/peaplePerson/{CardCode}, the list the repository gives for that card
 * code. The code is passed on without any check.
 */
using Microsoft.AspNetCore.Mvc;
using ContractOne.Domain.BusinessOne.ContactPerson;

namespace ContractOne.Web.Controllers.BusinessOne.PeaplePersons
{
    [ApiController]
    [Route("api/peaplePerson")]
    public class PeaplePersonController : ControllerBase
    {
        private IPeaplePersonRepository _peaplePersonRepository;

        public PeaplePersonController(IPeaplePersonRepository peaplePersonRepository)
        {
            _peaplePersonRepository = peaplePersonRepository;
        }
        
        [HttpGet("{CardCode}")]
        public IActionResult GetAll(string CardCode)
        {
            var result =  _peaplePersonRepository.GetAllByCardCode(CardCode);
            return Ok(result);
        }
    }
}
