/*
 * Returns the attachments recorded for one additive document, read from the repository. The
 * class-level [Authorize] covers the single action.
 */
using ContractOne.Domain.Contracts.ContractAdditives;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.ContractAdditiveDocumentAttachment;
[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ContractAdditiveDocumentAttachmentController : ControllerBase
{
    private readonly IContractAdditiveDocumentAttachRepository _repository;

    public ContractAdditiveDocumentAttachmentController(IContractAdditiveDocumentAttachRepository repository)
    {
        _repository = repository;
    }


    /// <summary>
    /// The declared OkObjectResult return type means this action answers 200 unless the repository
    /// throws.
    /// </summary>
    [HttpGet("GetByAdditiveDocumentId/{idAdditiveDocument}")]
    public OkObjectResult GetByAdditiveDocumentId(int idAdditiveDocument)
    {
        var attachments = _repository.GetByAdditiveDocumentId(idAdditiveDocument);
        return Ok(attachments);
    }
}
