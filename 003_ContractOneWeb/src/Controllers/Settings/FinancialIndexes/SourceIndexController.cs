/*
 * Serves the source index list at GET api/sourceIndex to authenticated callers, taken straight
 * from the injected repository.
 */
using ContractOne.Domain.Security.Settings.FinancialIndexes;
using ContractOne.Domain.Services.Settings.FinancialIndexes;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace ContractOne.Web.Controllers.Settings.FinancialIndexes;

[ApiController]
[Route("api/sourceIndex")]
public class SourceIndexController : ControllerBase
{
    private ISourceIndexRepository _sourceIndexRepository;

    public SourceIndexController (ISourceIndexRepository sourceIndexRepository)
    {
        _sourceIndexRepository = sourceIndexRepository;
    }

    [HttpGet]
    [Authorize]
    public IActionResult GetAllSourceIndexes()
    {
        // No transformation happens here, and the list from GetAllSourceIndices is serialized as
        // returned with status 200.
        List<SourceIndex> sourceIndices = _sourceIndexRepository.GetAllSourceIndices();

        return Ok(sourceIndices);
    }
}
