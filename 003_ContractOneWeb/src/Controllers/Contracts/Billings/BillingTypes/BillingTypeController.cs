/*
 * Lists every billing type through the repository for an authenticated GET on api/billingtype,
 * returning that list with a 200 status and no other logic.
 */
using ContractOne.Domain.Contracts.Billings.BillingTypes;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.Contracts.Billings.BillingTypes;

[ApiController]
[Route("api/billingtype")]
public class BillingTypeController : ControllerBase
{
    private IBillingTypeRepository _repository;

    public BillingTypeController(IBillingTypeRepository repository)
    {
        _repository = repository;
    }

    [HttpGet]
    [Authorize]
    public IActionResult GetAll()
    {
        var list = _repository.GetAll();

        return Ok(list);
    }
}
