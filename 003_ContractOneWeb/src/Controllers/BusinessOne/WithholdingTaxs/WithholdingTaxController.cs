/*
 * Reads withholding taxes through the service under api/withholdingTax, for authenticated callers
 * only. It returns either a list, optionally narrowed by name, or a single tax by code.
 */
using ContractOne.Domain.Services.WithholdingTaxs;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.WithholdingTaxs
{
    [ApiController]
    [Route("api/" + "withholdingTax")]
    public class WithholdingTaxController : ControllerBase
    {
        private IWithholdingTaxService _withholdingTaxService;

        public WithholdingTaxController(IWithholdingTaxService withholdingTaxService)
        {
            _withholdingTaxService = withholdingTaxService;
        }

        [Authorize]
        [HttpGet]
        public IActionResult GetAll([FromQuery] string? name)
        {
            // name is optional in the query string; when it is omitted, null is passed on to
            // GetAll.
            return Ok(_withholdingTaxService.GetAll(name));
        }

        [Authorize]
        [HttpGet("{WTCode}")]
        public IActionResult GetByCode(string wtCode)
        {
            // The route placeholder WTCode binds to wtCode because route matching ignores case.
            return Ok(_withholdingTaxService.GetByCode(wtCode));
        }
    }
}
