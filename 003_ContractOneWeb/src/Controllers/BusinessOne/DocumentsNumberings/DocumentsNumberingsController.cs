/*
 * Serves GET api/DocumentsNumberings/{objType}, returning the document numbering series for one
 * object type. A repository and a service are both injected, but the lookup goes through the
 * service, which takes the object type as a string straight from the route.
 */
using ContractOne.Domain.DocumentsNumberings;
using ContractOne.Domain.Services.DocumentsNumberings;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.DocumentsNumberings;

[ApiController]
[Route("api/DocumentsNumberings")]
public class DocumentsNumberingsController : ControllerBase
{
    private IDocumentsNumberingService _documentNumberingService;
    private IDocumentsNumberingRepository _documentsNumberingsRepository;

    public DocumentsNumberingsController(IDocumentsNumberingRepository documentsNumberingRepository, IDocumentsNumberingService documentsNumberingService)
    {
        _documentsNumberingsRepository = documentsNumberingRepository;
        _documentNumberingService = documentsNumberingService;
    }

    [Route("{objType}")]
    [HttpGet]
    public IActionResult GetAll(string objType)
    {
        var documentsNumberings = _documentNumberingService.GetAll(objType);
        return Ok(documentsNumberings);
    }
}
