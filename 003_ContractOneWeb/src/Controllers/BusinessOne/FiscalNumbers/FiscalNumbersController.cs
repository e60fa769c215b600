/*
 * Answers GET api/fiscalNumbers/{objCode} by passing the integer object code to the injected
 * fiscal number service and returning the result in a 200 OK response. A non-numeric code fails
 * model binding and yields a 400 response.
 */
using ContractOne.Domain.Services.FiscalNumbers;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.FiscalNumbers;

[ApiController]
[Route("api/fiscalNumbers")]
public class FiscalNumbersController : ControllerBase
{
    private IFiscalNumberService _fiscalNumberService;

    public FiscalNumbersController(IFiscalNumberService fiscalNumberService)
    {
        _fiscalNumberService = fiscalNumberService;
    }

    [Route("{objCode}")]
    [HttpGet]
    public IActionResult GetAll(int objCode)
    {
        var fiscalModels = _fiscalNumberService.GetAll(objCode);
        return Ok(fiscalModels);
    }
}
