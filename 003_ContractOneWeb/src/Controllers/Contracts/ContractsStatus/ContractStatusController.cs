/*
 * Returns every contract status from the repository at GET api/contractStatus. Neither the class
 * nor the action carries an [Authorize] attribute.
 */
using ContractOne.Domain.Contracts.ContractsStatus;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.ContractsStatus;

[ApiController]
[Route("api/contractStatus")]
public class ContractStatusController : ControllerBase
{
    private IContractStatusRepository _repository;

    public ContractStatusController(IContractStatusRepository repository)
    {
        _repository = repository;
    }

    [HttpGet]
    public IActionResult GetAll()
    {
        var list = _repository.GetAll();
        return Ok(list);
    }
}
