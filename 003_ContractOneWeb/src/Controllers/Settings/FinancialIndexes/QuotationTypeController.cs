/*
 * Exposes quotation types at GET api/quotationType for authenticated callers, reading them
 * directly from the injected repository.
 */
using ContractOne.Domain.Security.Settings.FinancialIndexes;
using ContractOne.Domain.Services.Settings.FinancialIndexes;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using System.Collections.Generic;


namespace ContractOne.Web.Controllers.Settings.FinancialIndexes;

[ApiController]
[Route("api/quotationType")]
public class QuotationTypeController : ControllerBase
{
    private IQuotationTypeRepository _quotationTypeRepository;

    public QuotationTypeController(IQuotationTypeRepository quotationTypeRepository)
    {
        _quotationTypeRepository = quotationTypeRepository;
    }

    [HttpGet]
    [Authorize]
    public IActionResult GetAllQuotationTypes()
    {
        // The repository's list goes back unchanged with status 200, and this controller has no
        // actions that write.
        List<QuotationType> types = _quotationTypeRepository.GetAllQuotationTypes();

        return Ok(types);
    }
}
