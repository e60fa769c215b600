/*
 * Offers one GET under api/DisagreementContractDocument, where the [controller] token takes the
 * class name without its Controller suffix. [Authorize] sits on the class, and the route id goes
 * straight to the repository, whose result returns as a 200 body.
 */
using ContractOne.Domain.Contracts.Disagreement;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.DisagreementContractDocuments;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class DisagreementContractDocumentController : ControllerBase
{
    private readonly IDisagreementContractDocument _repository;
    
    public DisagreementContractDocumentController(IDisagreementContractDocument repository)
    {
        _repository = repository;
    }
    
    [HttpGet("GetDisagreementsContractsDocuments/{disagreementContractDocumentId}")]
    public OkObjectResult GetDisagreementsContractsDocuments(int disagreementContractDocumentId)
    {
        var disagreementsContractDocuments = _repository.GetDisagreementsContractDocuments(disagreementContractDocumentId);
        return Ok(disagreementsContractDocuments);
    }
}
