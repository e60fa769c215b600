/*
 * Exposes work plans over HTTP. Callers can read them by id, budget, project code or line item,
 * create, update, remove and cancel them, list budgets from the budget repository and get a new
 * template built from a budget. Some reads go to the work plan repository and others to the
 * service. Every write goes to the service and answers true once the call returns without
 * throwing.
 */
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Services.WorkPlans;
using ContractOne.Domain.WorkPlans;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace ContractOne.Web.Controllers.WorkPlans
{
    [ApiController]
    [Route("api/workplans")]
    public class WorkPlansController : ControllerBase
    {
        private IWorkPlanService _workPlanService;
        private IWorkPlanRepository _workPlanRepository;
        /// <summary>
        /// This repository is used only by GetAllNotWorkPlan.
        /// </summary>
        private IBudgetWorkRepository _budgetRepository;
        public WorkPlansController(IWorkPlanService workPlanService, IWorkPlanRepository workPlanRepository, IBudgetWorkRepository budgetRepository)
        {
            _workPlanRepository = workPlanRepository;
            _workPlanService = workPlanService;
            _budgetRepository = budgetRepository;
        }

        [HttpGet]
        public IActionResult GetAll()
        {

            var list = _workPlanService.GetAll();
            return Ok(list);
        }

        /// <summary>
        /// atributo responsável por exibir lista do Workplan;
        /// </summary>
        [HttpGet]
        [Route("WorkPlanByPrjCode/{PrjCode}")]
        public IActionResult GetAllWorkPlanByPrjCode(string PrjCode)
        {
            // Work plans for a project are read straight from the repository; ByPrjCode below gets
            // its data through the service instead.
            var list = _workPlanRepository.GetAllByPrjCode(PrjCode);
            return Ok(list);
        }

        /// <summary>
        /// atributo responsável por exibir Workplan por BudgetID;
        /// </summary>
        [HttpGet]
        [Route("GetWorkPlanByBudgetId/{BudgetId}")]
        public IActionResult GetWorkPlanByBudgetId(int budgetId)
        {

            var list = _workPlanRepository.GetByBudgetId(budgetId);
            return Ok(list);
        }

        /// <summary>
        /// atributo responsável por exibir códigos de workplan;
        /// </summary>
        [HttpGet]
        [Route("GetAllItemsByWorkPlanId/{WorkPlanId}")]
        public IActionResult GetAllItemsByWorkPlanId(int WorkPlanId)
        {

            var list = _workPlanRepository.GetAllItemsByWorkPlanId(WorkPlanId);
            return Ok(list);
        }

        /// <summary>
        /// atributo responsável por me mostra detalhe do Workplan;
        /// </summary>
        [HttpGet]
        [Route("GetLineDetail/{workPlanLineItemId}")]
        public IActionResult GetLineDetail(int workPlanLineItemId)
        {

            var list = _workPlanRepository.GetLineDetail(workPlanLineItemId);
            return Ok(list);
        }
        /// <summary>
        /// atributo responsável por me trazer Wokplan por Id;
        /// </summary>
        [HttpGet]
        [Route("{byId}")]
        public IActionResult GetBy(int byId)
        {
            var workplan = _workPlanService.GetByKey(byId);
            return Ok(workplan);
        }

        [Route("add")]
        [Authorize]
        [HttpPost]
        public IActionResult Add(WorkPlan workPlan)
        {
            _workPlanService.Create(workPlan);
            return Ok(true);
        }

        [Route("removeList")]
        [Authorize]
        [HttpPost]
        public IActionResult RemoveFromList(List<WorkPlan> workplanList)
        {
            // The whole list is handed to the service in one call, so any per-item handling is
            // decided there.
            _workPlanService.RemoveList(workplanList);
            return Ok(true);
        }
        [Route("remove")]
        [Authorize]
        [HttpPost]
        public IActionResult Remove(WorkPlan workplan)
        {
            // Remove posts the full work plan to the service, while Cancel below needs only the
            // id.
            _workPlanService.Remove(workplan);
            return Ok(true);
        }

        [Route("update")]
        [Authorize]
        [HttpPost]
        public IActionResult Update(WorkPlan workPlan)
        {
            _workPlanService.Update(workPlan);
            return Ok(true);
        }
        /// <summary>
        /// Cancel is a DELETE on the id alone and calls the service's Cancel, not Remove.
        /// </summary>
        [HttpDelete]
        [Authorize]
        [Route("{workPlanId}")]
        public IActionResult Cancel(int workPlanId)
        {
            _workPlanService.Cancel(workPlanId);
            return Ok(true);
        }
        [Route("AllNotWorkPlan")]
        [HttpGet]
        public IActionResult GetAllNotWorkPlan()
        {
            var list = _budgetRepository.GetAllNoWorkPlan();
            return Ok(list);
        }

        [Route("GetTemplate/{budgetId}")]
        [HttpGet]
        public IActionResult GetTemplate(int budgetId)
        {
            // The service builds the template from the budget id, and this action only returns it.
            var template = _workPlanService.GetNewTemplateByBudget(budgetId);
            return Ok(template);
        }

        [HttpGet]
        [Route("ByPrjCode/{PrjCode}")]
        public IActionResult GetWorkPlanByPrjCode(string PrjCode)
        {

            // This is the same project-code lookup as WorkPlanByPrjCode, but it goes through the
            // service's GetByPrjCode.
            var list = _workPlanService.GetByPrjCode(PrjCode);
            return Ok(list);
        }

    }
}
