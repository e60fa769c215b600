/*
 * Serves the full list of line process types from the repository to authenticated callers at GET
 * api/lineProcessType, passing it through without filtering or paging.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ContractOne.Domain.Contracts.LineProcessTypes;

namespace ContractOne.Web.Controllers.Contracts.LineProcessTypes;

[ApiController]
[Route("api/lineProcessType")]
public class LineProcessTypeController : ControllerBase
{
    private ILineProcessTypeRepository _repository;

    public LineProcessTypeController(ILineProcessTypeRepository repository)
    {
        _repository = repository;
    }

    [HttpGet]
    [Authorize]
    public IActionResult GetAll()
    {
        var list = _repository.GetAll();
        return Ok(list);
    }
}
