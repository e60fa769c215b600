/*
 * Returns every fiscal model from the injected repository at GET api/fiscalModel as an unfiltered
 * list in a 200 OK response.
 */
using ContractOne.Domain.BusinessOne.FiscalModels;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.FiscalModels;

[ApiController]
[Route("api/fiscalModel")]
public class FiscalModelController : ControllerBase
{
    private IFiscalModelRepository _fiscalModelRepository;

    public FiscalModelController(IFiscalModelRepository fiscalModelRepository)
    {
        _fiscalModelRepository = fiscalModelRepository;
    }

    [HttpGet]
    public IActionResult GetAll()
    {
        var fiscalModels = _fiscalModelRepository.GetAll();
        return Ok(fiscalModels);
    }
}
