/*
 * Holds two read-only controllers for contract modifications, each requiring an authenticated
 * caller. One returns a single modification by document id, and the other returns every
 * modification line of a contract. Their routes come from the class names:
 * api/ContractModification and api/ContractModificationLine.
 */
using System.Linq;
using ContractOne.Domain.Contracts.ContractModification;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.ContractModification;

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ContractModificationController : ControllerBase
{
    private readonly IContractModificationRepository _repository;

    public ContractModificationController(IContractModificationRepository contractModificationRepository)
    {
        _repository = contractModificationRepository;
    }

    [HttpGet("GetContractById/{docId}")]
    public OkObjectResult GetById(int docId)
    {
        var contractModifications = _repository.GetByDocIdAndIdModification(docId);

        // Only the first match is returned. When the repository yields nothing, FirstOrDefault
        // gives null, which ASP.NET Core by default sends as 204 No Content.
        return Ok(contractModifications.FirstOrDefault());
    }
}

[Route("api/[controller]")]
[ApiController]
[Authorize]
public class ContractModificationLineController : ControllerBase
{
    private readonly IContractModificationLineRepository _repository;

    public ContractModificationLineController(IContractModificationLineRepository repository)
    {
        _repository = repository;
    }

    [HttpGet("GetByContractId/{contractId}")]
    public OkObjectResult GetByContractId(int contractId)
    {
        var contractsModification = _repository.GetAllContractModificationByContractId(contractId);

        return Ok(contractsModification);
    }
}
