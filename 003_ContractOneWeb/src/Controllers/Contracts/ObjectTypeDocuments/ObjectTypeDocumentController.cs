/*
 * Exposes object type documents at api/objectTypeDocument: an authenticated GET of the whole list
 * from the repository, and a GET by id that keeps just the first matching entry.
 */
using System.Linq;
using ContractOne.Domain.Contracts.ObjectTypeDocuments;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.ObjectTypeDocuments;

[ApiController]
[Route("api/objectTypeDocument")]
public class ObjectTypeDocumentController : ControllerBase
{
    private IObjectTypeDocumentRepository _objectTypeDocumentRepository;
    public ObjectTypeDocumentController(IObjectTypeDocumentRepository objectTypeDocumentRepository)
    {
        this._objectTypeDocumentRepository = objectTypeDocumentRepository;
    }
    
    [HttpGet]
    [Authorize]
    public IActionResult GetAllObjectTypesDocuments()
    {
        var objectTypeDocumentList = _objectTypeDocumentRepository.GetAllObjectTypeDocuments();
        return Ok(objectTypeDocumentList);
    }

    [HttpGet("{id}")]
    public OkObjectResult GetById(int id)
    {
        // FirstOrDefault yields null when the repository returns no match, and the default
        // formatters turn Ok(null) into a 204 No Content reply.
        var objectTypeDocument = _objectTypeDocumentRepository.GetObjectTypeDocumentById(id).FirstOrDefault();
        return Ok(objectTypeDocument);
    }
}
