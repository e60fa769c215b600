/*
 * Serves one authenticated GET that asks the measurement apportionment service for the entries
 * tied to a contract and returns them as they come.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.Billings.MeasurementApportionments;

[Authorize]
[Route("api/measurementApportionment")]
[ApiController]
public class MeasurementApportionmentController : ControllerBase
{
    private readonly IMeasurementApportionmentService _measurementApportionmentService;

    public MeasurementApportionmentController(IMeasurementApportionmentService measurementApportionmentService)
    {
        _measurementApportionmentService = measurementApportionmentService;
    }

    /// <summary>
    /// The route segment binds to the int contractId. Under [ApiController], a non-numeric segment
    /// fails model binding and yields a 400 before the service is called.
    /// </summary>
    [HttpGet("BillingAllowedByContractI/{contractId}")]
    public IActionResult GetMrsAppByContractIdAndStatus(int contractId)
    {
        var contractsInAccompaniment = _measurementApportionmentService.GetMrsAppByContractIdAndStatus(contractId);
        return Ok(contractsInAccompaniment);
    }
}
