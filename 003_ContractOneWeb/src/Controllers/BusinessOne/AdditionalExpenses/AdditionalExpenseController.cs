/*
 * Lists the additional expenses for one quotation supplier line at GET
 * api/additionalExpense/{supplierLineId}. The quotation supplier line expense service supplies the
 * answer.
 */
using ContractOne.Domain.BusinessOne.AdditionalExpenses;
using ContractOne.Domain.Services.Quotations;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.AdditionalExpenses
{
    [ApiController]
    [Route("api/additionalExpense")]
    public class AdditionalExpenseController : ControllerBase
    {
        private IAdditionalExpenseRepository _additionalExpenseRepository;
        private IQuotationSupplierLineAdditionalExpensesService _quotationSupplierLineAdditionalExpensesService;

        public AdditionalExpenseController(IAdditionalExpenseRepository additionalExpenseRepository, IQuotationSupplierLineAdditionalExpensesService quotationSupplierLineAdditionalExpensesService)
        {
            _additionalExpenseRepository = additionalExpenseRepository;
            _quotationSupplierLineAdditionalExpensesService = quotationSupplierLineAdditionalExpensesService;
        }

        [HttpGet]
        [Route("{supplierLineId}")]
        public IActionResult GetAllAdditionalExpense(int supplierLineId)
        {
            // The line id is passed through without checks, so any integer, including zero or a
            // negative one, reaches the service.
            var additionalExpenses = _quotationSupplierLineAdditionalExpensesService.AdditionalExpenses(supplierLineId);

            return Ok(additionalExpenses);
        }
    }
}
