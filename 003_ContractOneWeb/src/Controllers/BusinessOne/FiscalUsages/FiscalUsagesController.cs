/*
 * Returns all fiscal usage records from the injected repository at GET api/fiscalUsages in a 200
 * OK response, with no parameters or filtering.
 */
using ContractOne.Domain.BusinessOne.FiscalUsages;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.FiscalUsages;

[ApiController]
[Route("api/fiscalUsages")]
public class FiscalUsagesController : ControllerBase
{
    private IFiscalUsageRepository _fiscalUsageRepository;

    public FiscalUsagesController(IFiscalUsageRepository fiscalUsageRepository)
    {
        _fiscalUsageRepository = fiscalUsageRepository;
    }

    [HttpGet]
    public IActionResult GetAll()
    {
        var allFiscalUsage = _fiscalUsageRepository.GetAll();
        return Ok(allFiscalUsage);
    }
}
