/*
 * Returns states for authenticated callers under api/state: either all states, or the states of
 * one country chosen by the countryCode path segment.
 */
using ContractOne.Domain.BusinessOne.States;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.States
{
    [ApiController]
    [Route("api/state")]
    public class StateController: ControllerBase
    {
        private IStateRepository _repository;
        public StateController(IStateRepository repository)
        {
            _repository = repository;
        }

        [HttpGet("{countryCode}")]
        [Authorize]
        public IActionResult GetAllByCountryCode(string countryCode)
        {
            // A request with a countryCode segment reaches this action, while a bare GET api/state
            // reaches GetAll below, so the two routes never overlap.
            var result = _repository.GetAllByCountryCode(countryCode);
            return Ok(result);
        }
        
        [HttpGet]
        [Authorize]
        public IActionResult GetAll()
        {
            var result = _repository.GetAll();
            return Ok(result);
        }
    }
}
