/*
 * Provides authenticated create, read, update and delete endpoints for draft documents under
 * api/DraftDocuments; the [controller] token resolves to the class name without its Controller
 * suffix. Every action delegates to the injected service and answers 200 for reads and updates,
 * 201 for creation and 204 for deletion.
 */
using ContractOne.Domain.BusinessOne.DraftDocuments;
using ContractOne.Domain.Services.Sbo;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.DraftDocuments;

[ApiController]
[Route("api/[controller]")]
public class DraftDocumentsController : ControllerBase
{
    private readonly IDraftDocumentService _service;

    public DraftDocumentsController(IDraftDocumentService service)
    {
        _service = service;
    }

    [Authorize]
    [HttpGet]
    public IActionResult GetAll()
    {
        return Ok(_service.GetAll());
    }
    
    [Authorize]
    [HttpGet("{id}")]
    public IActionResult GetById(int id)
    {
        return Ok(_service.GetById(id));
    }
    
    /// <summary>
    /// CreatedAtAction answers 201 with a Location header built from GetById's route and the id
    /// returned by the service, and the response body is the draftDocument object as it was posted.
    /// </summary>
    [Authorize]
    [HttpPost]
    public IActionResult Create([FromBody] DraftDocument draftDocument)
    {
        int newId = _service.Create(draftDocument);
        return CreatedAtAction(nameof(GetById), new { id = newId }, draftDocument);
    }

    [Authorize]
    [HttpPatch]
    public IActionResult Update([FromBody] DraftDocument draftDocument)
    {
        return Ok(_service.Update(draftDocument));
    }

    /// <summary>
    /// The draft is loaded by id first, and the loaded object, not the id, is handed to the
    /// service's Delete.
    /// </summary>
    [Authorize]
    [HttpDelete("{id}")]
    public IActionResult Delete(int id)
    {
        _service.Delete(_service.GetById(id));
        return NoContent();
    }
    
    [Authorize]
    [HttpGet("draftDocumentsOfContractType")]
    public IActionResult GetDraftDocumentOfContractType()
    {
        return Ok(_service.GetDraftDocumentOfContractType());
    }

    
    /// <summary>
    /// The name parameter is not part of the route and has no binding attribute, so it is read from
    /// the query string, for example ?name=X.
    /// </summary>
    [Authorize]
    [HttpGet("draftDocumentsOfContractTypeByName")]
    public IActionResult GetDraftDocumentOfContractTypeByName(string name)
    {
        return Ok(_service.GetDraftDocumentOfContractTypeByName(name));
    }
}
