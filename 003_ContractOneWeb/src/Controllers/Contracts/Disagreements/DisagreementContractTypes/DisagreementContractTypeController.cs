/*
 * Lists every disagreement contract type from the repository at GET api/disagreementContractType,
 * returning the collection in a 200 response with no filtering.
 */
using ContractOne.Domain.Contracts.Disagreements;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.Disagreements.DisagreementContractTypes;

[ApiController]
[Route("api/disagreementContractType")]
public class DisagreementContractTypeController : ControllerBase
{
    private IDisagreementContractTypeRepository _repository;

    public DisagreementContractTypeController(IDisagreementContractTypeRepository repository)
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
