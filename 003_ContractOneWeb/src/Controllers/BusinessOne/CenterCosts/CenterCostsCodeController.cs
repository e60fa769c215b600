/*
 * Exposes read-only GET endpoints under api/centercostscode. Each one passes its query to the
 * injected center-costs-code repository and returns the result in a 200 OK response: a list for a
 * dimension code, for the stored settings or for everything, and a single record for an OCR code.
 */
using ContractOne.Domain.BusinessOne.CenterCosts.Distribuitions;
using ContractOne.Infra.Extensions;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.CenterCosts;

[ApiController]
[Route("api/centercostscode")]
public class CenterCostsCodeController : ControllerBase
{
    private readonly ICenterCostsCodeRepository _centerCostsCodeRepository;

    public CenterCostsCodeController(ICenterCostsCodeRepository centerCostsCodeRepository)
    {
        _centerCostsCodeRepository = centerCostsCodeRepository;
    }

    /// <summary>
    /// The dimcode value must parse as a short, so text or a number above 32767 fails model
    /// binding, and [ApiController] answers 400 before this method runs.
    /// </summary>
    [HttpGet]
    [Route("{dimcode}")]
    public IActionResult GetByDimCode(short dimcode)
    {
        List<CenterCostsCode> centerCosts = _centerCostsCodeRepository.GetByDimCode(dimcode);
        return Ok(centerCosts);
    }

    /// <summary>
    /// The literal bySettings segment outranks the {dimcode} parameter, so
    /// api/centercostscode/bySettings reaches this action.
    /// </summary>
    [HttpGet]
    [Route("bySettings")]
    public IActionResult GetByDimCodeSetting()
    {
        List<CenterCostsCode> centerCosts = _centerCostsCodeRepository.GetBySettings();
        return Ok(centerCosts);
    }
    
    [HttpGet]
    public IActionResult All()
    {
        List<CenterCostsCode> centerCosts = _centerCostsCodeRepository.All();
        return Ok(centerCosts);
    }

    [HttpGet("GetByOcrCode/{ocrCode}")]
    public OkObjectResult GetByOcrCode(string ocrCode)
    {
        CenterCostsCode costsCode = _centerCostsCodeRepository.GetByOcrCode(ocrCode);
        return Ok(costsCode);
    }
}
