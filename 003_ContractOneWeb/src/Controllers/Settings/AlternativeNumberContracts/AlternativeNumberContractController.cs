/*
 * Exposes alternative number contracts over HTTP. A GET returns every record the service yields,
 * and a POST hands a whole list to the service in one call. Both actions need an authenticated
 * caller, and each passes the service's result back with status 200.
 */
using ContractOne.Domain.Security.Settings.AlternativeNumberContracts;
using ContractOne.Domain.Services.AlternativeNumberContracts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace ContractOne.Web.Controllers.Settings.AlternativeNumberContracts
{
    [ApiController]
    [Route("api/alternativeNumberContract")]
    public class AlternativeNumberContractController : ControllerBase 
    {
        private readonly IAlternativeNumberContractService _alternativeNumberContractService;
        public AlternativeNumberContractController(IAlternativeNumberContractService alternativeNumberContractService)
        {
            _alternativeNumberContractService = alternativeNumberContractService;
        }

        [HttpGet]
        [Authorize]
        public IActionResult GetAllAlternativeNumberContacts()
        {
            List<AlternativeNumberContract> result = _alternativeNumberContractService.GetAllAlternativeNumberContracts();
            return Ok(result);
        }

        [HttpPost]
        [Authorize]
        [Route("saveFromList")]
        public IActionResult SaveFromList(List<AlternativeNumberContract> alternativeNumberContracts)
        {
            // With [ApiController] the list parameter is bound from the JSON request body, and
            // whatever SaveFromList returns is serialized unchanged as the response.
            var result = _alternativeNumberContractService.SaveFromList(alternativeNumberContracts);

            return Ok(result);
        }
    }
}
