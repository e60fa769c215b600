/*
 * Repository for BudgetWork headers and their BudgetWorkLine rows. Lines are handled apart from
 * headers: added in bulk, removed by budget id, or changed one at a time.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.WorkPlans
{
    public interface IBudgetWorkRepository
    {
        void Add(BudgetWork budget);
        void Update(BudgetWork budget);
        void Remove(BudgetWork budget);
        void Cancel(int budgetId);
        List<BudgetWork> GetAllNoWorkPlan();
        /// <summary>
        /// Removes lines by the owning budget's id, while AddLines takes line objects.
        /// </summary>
        void RemoveLines(int BudgetId);
        void AddLines(List<BudgetWorkLine> lines);
        void AddLine(BudgetWorkLine line);
        void RemoveLine(BudgetWorkLine line);
        void UpdateLine(BudgetWorkLine line);
        BudgetWorkLine GetBudgetLineBy(int budgetLineId);
        BudgetWork GetById(int budgetId);
        List<BudgetWorkLine> GetLinesByBudgetId(int budgetId);
        /// <summary>
        /// Returns IEnumerable, while the other list lookups return List.
        /// </summary>
        IEnumerable<BudgetWork> GetBy(string PrjCode);
        List<BudgetWork> GetAll();

    }
}
