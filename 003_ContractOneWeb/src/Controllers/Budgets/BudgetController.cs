/*
 * Exposes work-plan budgets over HTTP under api/budget and passes each request to the budget
 * service, except the listing, which reads the repository directly. Write actions require an
 * authenticated user and answer true once the service call returns. If the service throws, the
 * exception propagates and no true is sent.
 */
using ContractOne.Domain.Services.WorkPlans;
using ContractOne.Domain.WorkPlans;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace ContractOne.Web.Controllers.Budgets
{
    [ApiController]
    [Route("api/budget")]
    public class BudgetController : ControllerBase
    {
        private IBudgetService _budgetService;
        private IBudgetWorkRepository _budgetRepository;

        public BudgetController(IBudgetService budgetService, IBudgetWorkRepository budgetRepository)
        {
            _budgetService = budgetService;
            _budgetRepository = budgetRepository;
        }

        [Route("{BudgetId}")]
        [HttpGet]
        public IActionResult GetById(int BudgetId)
        {
            var budget = _budgetService.GetBy(BudgetId);

            return Ok(budget);
        }

        [HttpPost]
        [Authorize]
        [Route("add")]
        public IActionResult Add(BudgetWork budget)
        {
            _budgetService.Add(budget);

            return Ok(true);

        }

        [HttpPost]
        [Authorize]
        [Route("Update")]
        public IActionResult Update(BudgetWork bucket)
        {
            _budgetService.Update(bucket);

            return Ok(true);
        }

        [HttpPost]
        [Authorize]
        [Route("Remove")]
        public IActionResult Remove(BudgetWork budget)
        {
            _budgetService.Remove(budget);

            return Ok(true);
        }

        [Route("RemoveSelecteds")]
        [Authorize]
        [HttpPost]
        public IActionResult RemoveSelecteds(List<BudgetWork> budgets)
        {
            _budgetService.RemoveSelecteds(budgets);

            return Ok(true);
        }

        /// <summary>
        /// The route token BuckedId binds to the parameter of the same name, so both must be
        /// renamed together.
        /// </summary>
        [Route("Cancel/{BuckedId}")]
        [Authorize]
        [HttpPost]
        public IActionResult Cancel(int BuckedId)
        {
            _budgetService.Cancel(BuckedId);

            return Ok(true);
        }

        /// <summary>
        /// This action has no route of its own, so it answers GET api/budget and carries no
        /// Authorize attribute.
        /// </summary>
        [HttpGet]
        public IActionResult GetAll() 
        {
            var Budgets = _budgetRepository.GetAll();

            return Ok(Budgets);
        }
    }
}
