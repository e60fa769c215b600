/*
 * Lists tax codes for authenticated callers under api/taxCode. It returns either all codes or,
 * under the exempted route, the ones the repository selects as having a zero rate.
 */
using ContractOne.Domain.BusinessOne.SalesTaxCode;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.SalesTaxCode
{
    [ApiController]
    [Route("api/taxCode")]
    public class TaxCodeController: ControllerBase
    {
        private ITaxCodeRepository _repository;

        public TaxCodeController(ITaxCodeRepository repository)
        {
            _repository = repository;
        }
        
        [HttpGet]
        [Authorize]
        public IActionResult GetAll()
        {
            var result = _repository.GetAll();
            return Ok(result);
        }
        
        [HttpGet("exempted")]
        [Authorize]
        public IActionResult GetAllTaxCodeWithRateZero()
        {
            // The exempted route maps to the zero-rate query, so the filtering happens in the
            // repository, not in this controller.
            var result = _repository.GetAllTaxCodeWithRateZero();
            return Ok(result);
        }
    }
}
