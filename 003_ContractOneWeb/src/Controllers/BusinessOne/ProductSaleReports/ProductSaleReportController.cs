/*
 * Exposes product sale reports under api/ProductSaleReport as a thin layer over the report
 * service, and every action requires an authenticated caller. Add, SaveFromList, Update and Remove
 * bind the report, or a list of reports, from the request body and reply true once the service
 * returns. Reads cover the full list, a single report by id, and a filter by status and a
 * sale-date range taken from route segments.
 */
using System;
using System.Collections.Generic;
using ContractOne.Domain.BusinessOne.ProductSaleReports;
using ContractOne.Domain.Services.ProductSaleReports;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.ProductSaleReports
{
    [ApiController]
    [Route("api/" + "ProductSaleReport")]
    public class ProductSaleReportController: ControllerBase
    {
        private readonly IProductSaleReportService _productSaleReportService;

        public ProductSaleReportController(IProductSaleReportService productSaleReportService)
        {
            _productSaleReportService = productSaleReportService;
        }

        [HttpPost("Add")]
        [Authorize]
        public IActionResult Add(ProductSaleReport productSaleReport)
        {
            _productSaleReportService.Add(productSaleReport);
            return Ok(true);
        }
        
        [HttpPost("SaveFromList")]
        [Authorize]
        public IActionResult SaveFromList(List<ProductSaleReport> productSaleReport)
        {
            // The list goes to the service with no null or empty check here, so SaveFromList
            // decides how empty input is handled.
            _productSaleReportService.SaveFromList(productSaleReport);
            return Ok(true);
        }

        [HttpPut("Update")]
        [Authorize]
        public IActionResult Update(ProductSaleReport productSaleReport)
        {
            _productSaleReportService.Update(productSaleReport);
            return Ok(true);
        }

        [HttpDelete("Remove")]
        [Authorize]
        public IActionResult Remove(ProductSaleReport productSaleReport)
        {
            _productSaleReportService.Remove(productSaleReport);
            return Ok(true);
        }

        [HttpGet("GetAll")]
        [Authorize]
        public IActionResult GetAll()
        {
            var result = _productSaleReportService.GetAll();
            return Ok(result);
        }
        
        /// <summary>
        /// Both dates are path segments, which are parsed with the invariant culture, so ISO-style
        /// date strings bind. A value that fails to parse leaves model state invalid, and
        /// [ApiController] then returns 400.
        /// </summary>
        [HttpGet("GetProductSalesReportByStatusAndPeriod/{statusId}/{startDateOfSale}/{endDateOfSale}")]
        [Authorize]
        public IActionResult GetQuotationSuplier(int statusId, DateTime startDateOfSale, DateTime endDateOfSale)
        {
            // The status id and both date bounds are passed through unchanged; the service does
            // all the filtering.
            var result = _productSaleReportService.GetProductSalesReportByStatusAndPeriod(statusId, startDateOfSale,
                endDateOfSale);
            return Ok(result);
        }
        
        /// <summary>
        /// The route placeholder is Id while the parameter is id. Route binding ignores case, so
        /// the value still reaches the parameter.
        /// </summary>
        [HttpGet("GetById/{Id}")]
        [Authorize]
        public IActionResult GetById(int id)
        {
            var result = _productSaleReportService.GetById(id);
            return Ok(result);
        }
    }
}
