/*
 * Repository for the WorkPlan hierarchy of plan, WorkPlanLine, WorkPlanLineItem and
 * WorkPlanLineItemDetail. Lines and line items each have their own add, update and remove calls,
 * and details are only read. Plans can be fetched by id, by budget id or by project code, and one
 * call fetches a plan without its lines.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.WorkPlans
{
    public interface IWorkPlanRepository
    {
        int Count();
        void Add(WorkPlan workPlan);
        void Update(WorkPlan workPlanId);
        void Remove(WorkPlan workPlan);
        void RemoveList(List<WorkPlan> workPlanList);
        void Cancel(int workPlanId);
        WorkPlan GetById(int workPlanId);
        WorkPlan GetByBudgetId(int budgetId);
        /// <summary>
        /// GetById's counterpart whose name says lines are left out.
        /// </summary>
        WorkPlan GetByIdNoLines(int id);
        WorkPlanLine GetWorkPlanLineId(int id);
        /// <summary>
        /// Takes line objects, while the budget repository removes lines by budget id.
        /// </summary>
        void RemoveLines(List<WorkPlanLine> lines);
        void AddLines(List<WorkPlanLine> lines);
        /// <summary>
        /// Unlike AddLines, this returns an int to the caller for the single line added.
        /// </summary>
        int AddLine(WorkPlanLine line);
        void RemoveLine(WorkPlanLine line);
        void UpdateLine(WorkPlanLine line);
        void UpdateWorkPlanLineItem(WorkPlanLineItem workPlanLineItem);
        void RemoveWorkPlanLineItem(WorkPlanLineItem workPlanLineItem);
        void AddWorkPlanLineItem(WorkPlanLineItem workPlanLineItem);
        WorkPlan GetByKey(int id);
        List<WorkPlan> GetAll();
        List<WorkPlanLineItem> GetAllItemsByWorkPlanId(int workPlanId);
        /// <summary>
        /// Returns a list for a project code, while GetByPrjCode returns one plan.
        /// </summary>
        List<WorkPlan> GetAllByPrjCode(string PrjCode);
        List<WorkPlanLineItem> GetItemsWorkPlan(int WorkPlanLineId);
        List<WorkPlanLine> GetLinesWorkPlan(int WorkPlanId);
        WorkPlanLineItem GetLineItemById(int workPlanLineItem);
        WorkPlan GetByPrjCode(string prjCode);
        List<WorkPlanLineItemDetail> GetLineDetail(int workPlanLineItemId);
    }
}
