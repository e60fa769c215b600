/*
 * Looks up budgets for one account code given in the route, at GET api/b1/Budget/{account}, for
 * authenticated callers.
 */
using ContractOne.Domain.BusinessOne.Budget;
using ContractOne.Domain.Sbo;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.BusinessOne.Budget
{

    [ApiController]
    [Route("api/b1/Budget")]
    public class BusinessOneBudgetController : ControllerBase
    {
        private IBudgetRepository _repository;
        /// <summary>
        /// This IBudgetService resolves through this file's BusinessOne and Sbo imports, not
        /// through the work-plan namespace that BudgetController imports.
        /// </summary>
        private IBudgetService _budgetService;

        public BusinessOneBudgetController(IBudgetRepository repository, IBudgetService budgetService)
        {
            _repository = repository;
            _budgetService = budgetService;
        }

        [HttpGet]
        [Authorize]
        [Route("{account}")]
        public IActionResult GetAll(string account)
        {
            // The account string goes to the service unchanged.
            var budgets = _budgetService.GetBudgetByAccount(account);

            return Ok(budgets);
        }
    }
}
