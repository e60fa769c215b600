/*
 * Returns all contract types from the repository to authenticated callers at GET api/contractType,
 * with no filtering or paging.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using ContractOne.Domain.Contracts.ContractTypes;

namespace ContractOne.Web.Controllers.Contracts.ContractTypes;

[ApiController]
[Route("api/contractType")]
public class ContractTypeController : ControllerBase
{
    private IContractTypeRepository _repository;

    public ContractTypeController(IContractTypeRepository repository)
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
