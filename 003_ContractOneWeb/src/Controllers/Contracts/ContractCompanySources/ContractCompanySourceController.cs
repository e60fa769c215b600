/*
 * Fetches the company sources linked to a contract through the service for authenticated callers.
 * The route is api/ContractCompanySource because [controller] drops the Controller suffix.
 */
using ContractOne.Domain.Contracts.ContractCompanySources;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.ContractCompanySources;

[Authorize]
[ApiController]
[Route("api/[controller]")]
public class ContractCompanySourceController : ControllerBase
{
    private readonly IContractCompanySourceService _contractCompanySourceService;

    public ContractCompanySourceController(IContractCompanySourceService contractCompanySourceService)
    {
        _contractCompanySourceService = contractCompanySourceService;
    }
    
    /// <summary>
    /// With the bare {contractId} route, GET api/ContractCompanySource/42 passes 42 to the service.
    /// </summary>
    [HttpGet("{contractId}")]
    public IActionResult GetByContractId(int contractId)
    {
        var contractCompanies = _contractCompanySourceService.GetByContractId(contractId);
     
        return Ok(contractCompanies);
    }
}
