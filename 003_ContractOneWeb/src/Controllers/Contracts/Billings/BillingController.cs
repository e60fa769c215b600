/*
 * Exposes read-only billing endpoints under api/billing for authenticated callers. Each one
 * forwards straight to the injected billing service and returns the result in a 200 response.
 */
using ContractOne.Domain.Contracts.Billings;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.Billings;

[Authorize]
[Route("api/billing")]
[ApiController]
public class BillingController : ControllerBase
{
    private readonly IBillingService _billingService;

    public BillingController(IBillingService billingService)
    {
        _billingService = billingService;
    }

    /// <summary>
    /// [FromQuery] binds each BillingFilter property from the query string, and whatever the
    /// service builds from that filter is returned unchanged.
    /// </summary>
    [HttpGet("documentSboDetails")]
    public IActionResult GetBillingDtos([FromQuery] BillingFilter filter)
    {
        var billings = _billingService.GetBillingDtos(filter);
        return Ok(billings);
    }
    
    [HttpGet("status")]
    public IActionResult GetBillingStatusEnum()
    {
        var contractsInAccompaniment = _billingService.GetBillingStatusEnumList();
        return Ok(contractsInAccompaniment);
    }
}
