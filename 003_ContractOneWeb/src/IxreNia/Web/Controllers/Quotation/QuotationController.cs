/*
 * Reads and writes a supplier's quotation. One lookup uses the quotation ID and supplier ID, and
 * two PUT actions differ only in the flag they pass to the update.
 */
using ContractOne.Domain.Quotations;
using ContractOne.Domain.Services.Quotations;
using Microsoft.AspNetCore.Mvc;

namespace IxreNia.Web.Controllers.Quotation
{
    [ApiController]
    [Route("api/quotation")]
    public class QuotationController : ControllerBase
    {
        private readonly IQuotationService _quotationService;
        public QuotationController(IQuotationService quotationService)
        {
            _quotationService = quotationService;
        }

        [Route("GetQuotationSuplier/{quotationId}/{suplierId}")]
        [HttpGet]
        public IActionResult GetQuotationSuplier(int quotationId, string suplierId)
        {
            var response = _quotationService.GetQuotationSuplier(quotationId, suplierId);
            return Ok(response);
        }

        [HttpPut]
        public IActionResult Update(QuotationSupplier quotationSupplier)
        {
            // A plain PUT to the base route saves with the flag false. Respond, below, sends the
            // same entity with true.
            _quotationService.Update(quotationSupplier, false);
            return Ok(true);
        }

        [HttpPut]
        [Route("Respond")]
        public IActionResult Respond(QuotationSupplier quotationSupplier)
        {
            _quotationService.Update(quotationSupplier, true);
            return Ok(true);
        }
    }
}
