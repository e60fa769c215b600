/*
 * Offers two GET endpoints under api/conditionPayment, both backed by the injected
 * payment-condition repository: one returns every payment condition, and the other returns a
 * single condition.
 */
using ContractOne.Domain.BusinessOne.CoditionPayments;
using ContractOne.Infra.Extensions;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.ConditionPayments;

[ApiController]
[Route("api/conditionPayment")]
public class ConditionPaymentController : ControllerBase
{
    private IConditionPaymentRepository _conditionPaymentRepository;

    public ConditionPaymentController(IConditionPaymentRepository conditionPaymentRepository)
    {
        _conditionPaymentRepository = conditionPaymentRepository;
    }

    [HttpGet]
    public IActionResult GetAll()
    {
        var conditionPayments = _conditionPaymentRepository.GetAll();
        return Ok(conditionPayments);
    }
    
    /// <summary>
    /// The groupNum route value is passed to the repository's GetById, so the group number serves
    /// as the record's key.
    /// </summary>
    [HttpGet("getByGroupNum/{groupNum}")]
    public OkObjectResult GetByGroupNum(int groupNum)
    {

        ConditionPayment conditionPayment = _conditionPaymentRepository.GetById(groupNum);
        return Ok(conditionPayment);
    }
}
