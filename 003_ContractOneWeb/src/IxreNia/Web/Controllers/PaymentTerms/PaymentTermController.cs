/*
 * Lists every payment term through the payment service, in one unfiltered GET.
 */
using ContractOne.Domain.PaymentTerms;
using ContractOne.Domain.Services.PaymentTerms;
using Microsoft.AspNetCore.Mvc;

namespace IxreNia.Web.Controllers.PaymentTerms
{
    [Route("api/[controller]")]
    [ApiController]
    public class PaymentTermController : ControllerBase
    {
        private readonly IPaymentService _paymentTermService;
        public PaymentTermController(IPaymentService paymentTermService)
        {
            _paymentTermService = paymentTermService;
        }

        [HttpGet]
        public OkObjectResult GetAll()
        {            
            // The whole collection from the service goes back in a single 200 response.
            var response = _paymentTermService.GetAll();
            return Ok(response);
        }
    }
}
