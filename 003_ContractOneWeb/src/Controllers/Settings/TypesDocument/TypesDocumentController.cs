/*
 * Offers create, read, update and delete, plus a search by description, for TypeDocument records
 * at api/TypesDocument. The [controller] token resolves to the class name without its Controller
 * suffix. Every action requires Authorize.
 */
using ContractOne.Domain.Services.Settings.ITypeDocumentService;
using ContractOne.Domain.Settings.TypesDocuments;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Settings.TypesDocument;

[Route("api/[controller]")]
[ApiController]
public class TypesDocumentController : ControllerBase
{
    private readonly ITypeDocumentService _service;

    public TypesDocumentController(ITypeDocumentService service)
    {
        _service = service;
    }

    [Authorize]
    [HttpGet]
    public OkObjectResult GetAllTypesDocuments()
    {
        var list = _service.GetAll();
        return Ok(list);
    }

    [Authorize]
    [HttpGet("{id}")]
    public OkObjectResult GetById(int id)
    {
        var findType = _service.GetById(id);
        return Ok(findType);
    }

    [Authorize]
    [HttpPost]
    public IActionResult Create([FromBody] TypeDocument typeDocument)
    {
        var created = _service.Create(typeDocument);
        // Answers 201 with a Location header built from the GetById action, using the value
        // returned by Create as id. The body is the object that was submitted.
        return CreatedAtAction("GetById", new {id = created}, typeDocument);
    }

    [Authorize]
    [HttpPut]
    public IActionResult Update([FromBody] TypeDocument typeDocument)
    {
        var updated = _service.Update(typeDocument);
        return Ok(updated);
    }

    [Authorize]
    [HttpDelete("{id}")]
    public IActionResult Delete(int id)
    {
        // Delete first loads the record by id, then passes that loaded entity to the service, and
        // answers 204 with no body.
        var findType = _service.GetById(id);
        _service.Delete(findType);
        return NoContent();
    }

    [Authorize]
    [HttpGet("typesDocumentsByDescription")]
    public OkObjectResult GetByDescription([FromQuery] string description)
    {
        return Ok(_service.GetByDescription(description));
    }
}
