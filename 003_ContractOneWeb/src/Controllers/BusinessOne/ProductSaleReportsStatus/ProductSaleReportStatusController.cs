/*
 * Exposes authorized create, update, delete and read endpoints for product sale report statuses.
 * Each action hands the bound body or route value straight to the injected status service and
 * answers either true or the service's data. No validation happens at this level, so any rule on
 * the entities lives in the service. A service exception goes on to the ASP.NET Core pipeline
 * instead of producing a false result.
 */
using Microsoft.AspNetCore.Authorization;
using ContractOne.Domain.BusinessOne.ProductSaleReportsStatus;
using ContractOne.Domain.Services.ProductSaleReportsStatus;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.ProductSaleReportsStatus
{
    [ApiController]
    [Route("api/ProductSaleReportStatus")]
    public class ProductSaleReportStatusController : ControllerBase
    {
        private IProductSaleReportStatusService _productSaleReportStatusService;
        public ProductSaleReportStatusController(IProductSaleReportStatusService productSaleReportStatusService)
        {
            _productSaleReportStatusService = productSaleReportStatusService;
        }

        [HttpPost]
        [Route("Add")]
        [Authorize]
        public IActionResult Add(ProductSaleReportStatus productSaleReportStatus)
        {
            _productSaleReportStatusService.Add(productSaleReportStatus);
            return Ok(true);
        }

        [HttpPost]
        [Route("SaveFromList")]
        [Authorize]
        public IActionResult SaveFromList(List<ProductSaleReportStatus> productSaleReportStatus)
        {
            // The whole list goes to the service in one call, so any per-item handling is decided
            // there, not here.
            _productSaleReportStatusService.SaveFromList(productSaleReportStatus);
            return Ok(true);
        }

        [HttpPut]
        [Route("Update")]
        [Authorize]
        public IActionResult Update(ProductSaleReportStatus productSaleReportStatus)
        {
            _productSaleReportStatusService.Update(productSaleReportStatus);
            return Ok(true);
        }

        [HttpDelete]
        [Route("Remove")]
        [Authorize]
        public IActionResult Remove(ProductSaleReportStatus productSaleReportStatus)
        {
            // The entity to delete is bound from the body of the DELETE request, not from the
            // route.
            _productSaleReportStatusService.Remove(productSaleReportStatus);
            return Ok(true);
        }


        [HttpGet]
        [Route("GetAll")]
        [Authorize]
        public IActionResult GetAll()
        {
            var productSaleReportStatusList = _productSaleReportStatusService.GetAll();
            return Ok(productSaleReportStatusList);
        }

        /// <summary>
        /// The route token is {Id} while the parameter is id; ASP.NET Core matches route values
        /// case-insensitively, so the value still binds.
        /// </summary>
        [HttpGet]
        [Route("GetById/{Id}")]
        [Authorize]
        public IActionResult GetById(int id)
        {
            var productSaleReportStatusList = _productSaleReportStatusService.GetById(id);
            return Ok(productSaleReportStatusList);
        }
    }
}
