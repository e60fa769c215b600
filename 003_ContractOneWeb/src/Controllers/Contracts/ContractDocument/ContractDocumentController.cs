/*
 * Returns every document the repository holds for a contract. For example, GET
 * api/ContractDocument/GetByContractId/7 passes 7 as the contract id.
 */
using ContractOne.Domain.Contracts.ContractDocuments;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.ContractDocument;

[Authorize]
[Route("api/[controller]")]
[ApiController]
public class ContractDocumentController : ControllerBase
{
    private readonly IContractDocumentRepository _documentRepository;

    public ContractDocumentController(IContractDocumentRepository documentRepository)
    {
        _documentRepository = documentRepository;
    }

    /// <summary>
    /// The route parameter is named id, but it is passed on as the contract id.
    /// </summary>
    [HttpGet("GetByContractId/{id}")]
    public OkObjectResult GetContractDocumentByContractId(int id)
    {
        var documents = _documentRepository.GetAllContractDocumentsByContractId(id);

        return Ok(documents);
    }
}
