/*
 * Serves one GET endpoint that returns the product revenue types from the injected repository as a
 * 200 response.
 */
using ContractOne.Domain.BusinessOne.ProductRevenueTypes;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.ProductRevenueTypes
{
    [ApiController]
    [Route("api/productRevenueType")]
    public class ProductRevenueTypeController : ControllerBase
    {
        private IProductRevenueTypeRepository _productRevenueTypeRepository;
        public ProductRevenueTypeController(IProductRevenueTypeRepository productRevenueTypeRepository)
        {
            _productRevenueTypeRepository = productRevenueTypeRepository;
        }

        [HttpGet]
        public IActionResult GetAll()
        {
            // Nothing is filtered or paged here; the repository's result is serialized as it is.
            var productTypes = _productRevenueTypeRepository.GetAll();
            return Ok(productTypes);
        }
    }
}
