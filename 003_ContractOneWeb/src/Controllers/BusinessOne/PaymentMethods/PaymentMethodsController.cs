/*
 * Reads payment methods through one injected repository under api/paymentMethods. It returns all
 * methods, a single method by code, and two per-partner lists keyed by the CardCode route segment.
 * None of the actions write data, and each returns the repository result in a 200 response.
 */
using ContractOne.Domain.BusinessOne.PaymentMethods;
using ContractOne.Domain.Services;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.PaymentMethods
{
    [ApiController]
    [Route("api/paymentMethods")]
    public class PaymentMethodsController: ControllerBase
    {
        private IPaymentMethodsRepository _paymentMethodsRepository;
        
        public PaymentMethodsController(IPaymentMethodsRepository paymentMethodsRepository)
        {
            _paymentMethodsRepository = paymentMethodsRepository;
        }
        
        [HttpGet("{CardCode}")]
        public IActionResult GetAll(string CardCode)
        {
            // Passes the route's CardCode to the repository's active-type lookup. The
            // allPaymentsMethodsByPartner route below uses a different repository method with the
            // same key.
            var result = _paymentMethodsRepository.GetAllPaymentMethodsByCardCodeActiveType(CardCode);
            return Ok(result);
        }
        
        [HttpGet]
        public IActionResult GetAllMethods()
        {
            var result = _paymentMethodsRepository.GetPaymentMethods();
            return Ok(result);
        }
        
        [HttpGet("getByCode")]
        public OkObjectResult GetByCode([FromQuery] string paymentCode)
        {
            var result = _paymentMethodsRepository.GetByCode(paymentCode);
            return Ok(result);
        }
        
        [HttpGet("allPaymentsMethodsByPartner/{CardCode}")]
        public IActionResult GetAllMethodPaymentsByPartner(string CardCode)
        {
            var result = _paymentMethodsRepository.GetAllMethodPaymentsByPartner(CardCode);
            return Ok(result);
        }
    }
}
