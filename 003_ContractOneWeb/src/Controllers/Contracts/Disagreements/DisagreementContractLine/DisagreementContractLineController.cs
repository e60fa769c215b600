/*
 * Looks up disagreement contract lines for a contract modification at a given place and returns
 * the repository's result unchanged.
 */
using ContractOne.Domain.Contracts;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.Disagreements.DisagreementContractLine;

[Route("api/[controller]")]
[ApiController]
public class DisagreementContractLineController : ControllerBase
{
    private readonly IDisagreementContractLineRepository _repository;

    public DisagreementContractLineController(IDisagreementContractLineRepository repository)
    {
        _repository = repository;
    }

    /// <summary>
    /// Both route segments are required and passed in route order, so
    /// GetByContractModification/12/3 asks for modification 12 at place 3.
    /// </summary>
    [HttpGet("GetByContractModification/{contractModificationId}/{placeId}")]
    public OkObjectResult GetByContractModification(int contractModificationId, int placeId)
    {
        var disagreementContractLines = _repository.GetByContractModification(contractModificationId, placeId);

        return Ok(disagreementContractLines);
    }
}
