/*
 * Returns the attachment list stored for one disagreement document, read through the injected
 * repository, to authenticated callers under api/DisagremeentDocumentAttach.
 */
using ContractOne.Domain.Contracts.Disagreement;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.DisagreementContractDocumentAttachment;
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class DisagremeentDocumentAttachController : ControllerBase
{
    private readonly IDisagreementContractDocumentAttach _repository;

    public DisagremeentDocumentAttachController(IDisagreementContractDocumentAttach repository)
    {
        _repository = repository;
    }

    /// <summary>
    /// The {disagreementDocId} segment must parse as an int, and the list is returned with 200
    /// whatever it contains.
    /// </summary>
    [HttpGet("GetByDisagreementDocumentId/{disagreementDocId}")]
    public OkObjectResult GetByDisagreementDocumentId(int disagreementDocId)
    {
        var disagreementDocAttachmentList = _repository.GetByDisagreementDocumentId(disagreementDocId);

        return Ok(disagreementDocAttachmentList);
    }
}
