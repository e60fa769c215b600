/*
 * Returns, under an authenticated GET at api/readjustmentValueType, the readjustment value types
 * read by the repository's GetAll, wrapped in a 200 response; the request takes no parameters and
 * nothing is added on top.
 */
using ContractOne.Domain.Contracts.Readjustments;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.Readjustments;

[ApiController]
[Route("api/readjustmentValueType")]
public class ReadjustmentValueTypeController : ControllerBase
{
    private IReadjustmentValueTypeRepository _repository;

    public ReadjustmentValueTypeController(IReadjustmentValueTypeRepository repository)
    {
        _repository = repository;
    }

    [HttpGet]
    [Authorize]
    public IActionResult GetAll()
    {
        var readjustmentValueType = _repository.GetAll();

        return Ok(readjustmentValueType);
    }
}
