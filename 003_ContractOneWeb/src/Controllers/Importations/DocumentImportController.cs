/*
 * Gives authenticated clients read access to document imports under api/documentImports: filtered
 * webhook imports, imports by alternative number, integration history between two dates, and the
 * list of import statuses. Each action passes its inputs to the import service or the integration
 * history service and returns the result in a 200 body.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Importations.DocumentImports;
using ContractOne.Domain.Importations.ImportationSbo;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Importations;

[Authorize]
[Route("api/documentImports")]
[ApiController]
public class DocumentImportController : ControllerBase
{
    private readonly IDocumentImportService _documentImportService;
    private readonly IIntegrationDataHistService _integrationDataHistService;


    public DocumentImportController(
        IDocumentImportService documentImportService,
        IIntegrationDataHistService integrationDataHistService)
    {
        _documentImportService = documentImportService;
        _integrationDataHistService = integrationDataHistService;
    }

    [HttpGet("webhook")]
    public IActionResult GetDocumentImportsFromWeebHook([FromQuery] DocumentImportFilter filter)
    {
        var response = _documentImportService.GetDocumentImportsByWebHook(filter);
        return Ok(response);
    }

    /// <summary>
    /// This action shares its method name with the webhook action but not its route, so attribute
    /// routing tells them apart by path.
    /// </summary>
    [HttpGet("alternative-number/{alternativeNumber}")]
    public IActionResult GetDocumentImportsFromWeebHook(string alternativeNumber)
    {
        var response = _documentImportService.GetByAlternativeNumber(alternativeNumber);
        return Ok(response);
    }

    [HttpGet("hists")]
    public IActionResult GetDocumentDataHists([FromQuery] DateTime startDate, [FromQuery] DateTime endDate)
    {
        var response = _integrationDataHistService.GetIntegrationDataHistsByDateAdd(startDate, endDate);
        return Ok(response);
    }

    [HttpGet("status")]
    public IActionResult GetImportStatusEnum()
    {
        var response = _documentImportService.GetImportStatusEnumList();
        return Ok(response);
    }
}
