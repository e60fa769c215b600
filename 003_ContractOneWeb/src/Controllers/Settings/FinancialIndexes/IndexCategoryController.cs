/*
 * Returns every index category at GET api/indexCategory to authenticated callers, querying the
 * injected repository directly rather than through a service.
 */
using ContractOne.Domain.Security.Settings.FinancialIndexes;
using ContractOne.Domain.Services.Settings.FinancialIndexes;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace ContractOne.Web.Controllers.Settings.FinancialIndexes;

[ApiController]
[Route("api/indexCategory")]
public class IndexCategoryController : ControllerBase
{
    private IIndexCategoryRepository _indexCategoryRepository;

    public IndexCategoryController(IIndexCategoryRepository indexCategoryRepository)
    {
        _indexCategoryRepository = indexCategoryRepository;
    }

    [HttpGet]
    [Authorize]
    public IActionResult GetAllIndexeCategories()
    {
        // The list from GetAllIndexCategories is passed through untouched and serialized with
        // status 200, and this controller offers no write actions.
        List<IndexCategory> categories = _indexCategoryRepository.GetAllIndexCategories();
        return Ok(categories);
    }
}
