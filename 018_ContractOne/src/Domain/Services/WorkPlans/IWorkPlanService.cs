/*
 * Work plan operations over WorkPlan, looked up by integer id or project code.
 */
using ContractOne.Domain.WorkPlans;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.WorkPlans
{
    public interface IWorkPlanService
    {
        void Create(WorkPlan workPlan);
        /// <summary>
        /// This takes a whole WorkPlan, though the parameter is named workPlanId.
        /// </summary>
        void Update(WorkPlan workPlanId);
        void Remove(WorkPlan workPlan);
        void RemoveList(List<WorkPlan> workPlan);
        void Cancel(int workPlanId);
        List<WorkPlan> GetAll();
        /// <summary>
        /// Returns a WorkPlan for an integer budget id.
        /// </summary>
        WorkPlan GetNewTemplateByBudget(int budgetId);
        WorkPlan GetByKey(int id);
        WorkPlan GetByPrjCode(string PrjCode);
    }
}
