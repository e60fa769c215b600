/*
 * Handles financial indexes under api/financialIndex through the injected service. The two reads
 * carry no Authorize attribute, while Add, Update and Delete do. The writes ignore any service
 * result and answer true once the call returns, so a thrown exception is the only failure signal
 * from the service that reaches the caller.
 */
using ContractOne.Domain.Security.Settings.FinancialIndexes;
using ContractOne.Domain.Services.Settings.FinancialIndexes;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using System.Collections.Generic;

namespace ContractOne.Web.Controllers.Settings.FinancialIndexes;

[ApiController]
[Route("api/financialIndex")]
public class FinancialIndexController : ControllerBase
{
    private IFinancialIndexService _financialIndexService;
 
    public FinancialIndexController(IFinancialIndexService financialIndexService)
    {
        _financialIndexService = financialIndexService;
    }

    [HttpGet]
    [Route("{id}")]
    public IActionResult GetByKey(int id)
    {
        FinancialIndex financialIndex = _financialIndexService.GetByKey(id);

        return Ok(financialIndex);
    }

    [HttpGet]
    public IActionResult GetAll()
    {
        IEnumerable<FinancialIndex> financialIndices = _financialIndexService.GetAll();

        return Ok(financialIndices);
    }

    [HttpPost]
    [Authorize]
    public IActionResult Add(FinancialIndex financialIndex)
    {
        _financialIndexService.Add(financialIndex);
        return Ok(true);
    }

    [HttpPut]
    [Authorize]
    public IActionResult Update(FinancialIndex financialIndex)
    {
        _financialIndexService.Update(financialIndex);
        return Ok(true);
    }

    [HttpPost]
    [Route("{id}")]
    [Authorize]
    public IActionResult Delete(int id)
    {
        
        // Delete shares the {id} template with GetByKey and is told apart by the POST verb; a
        // non-numeric id fails int binding, and [ApiController] then answers 400.
        _financialIndexService.Delete(id);
        return Ok(true);
    }
}
