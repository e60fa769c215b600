/*
 * Lists correction types at GET api/correctionType for authenticated callers, reading straight
 * from the injected repository with no service layer in between.
 */
using System.Collections.Generic;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Security.Settings.FinancialIndexes;
using ContractOne.Domain.Services.Settings.FinancialIndexes;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;

namespace ContractOne.Web.Controllers.Settings.FinancialIndexes;

[ApiController]
[Route("api/correctionType")]
public class CorrectionTypeController : ControllerBase
{
    private ICorrectionTypeRepository _correctionTypeRepository;

    public CorrectionTypeController(ICorrectionTypeRepository correctionTypeRepository)
    {
        _correctionTypeRepository = correctionTypeRepository;
    }

    [HttpGet]
    [Authorize]
    public IActionResult GetAllCorretionTypes()
    {
        // The list from GetCorrectionTypes is returned as is with status 200, with no filtering or
        // paging applied here.
        List<CorrectionType> correctionTypes = _correctionTypeRepository.GetCorrectionTypes();
        return Ok(correctionTypes);
    }

}
