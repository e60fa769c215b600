/*
 * Serves an authenticated GET at api/linesource that returns the repository's GetAll result as a
 * 200 response, with no parameters, filtering or paging and nothing cached here.
 */
using ContractOne.Domain.Contracts.LineSources;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.LineSources;

[ApiController]
[Route("api/linesource")]
public class LineSourceController : ControllerBase
{
    private ILineSourceRepository _repository;

    public LineSourceController(ILineSourceRepository repository)
    {
        _repository = repository;
    }

    [HttpGet]
    [Authorize]
    public IActionResult GetAll()
    {
        var lineSources = _repository.GetAll();

        return Ok(lineSources);
    }
}
