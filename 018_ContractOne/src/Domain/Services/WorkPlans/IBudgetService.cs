/*
 * Budget operations over BudgetWork, looked up by integer id or by a project string.
 */
using ContractOne.Domain.WorkPlans;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.WorkPlans
{
    public interface IBudgetService
    {
        void Add(BudgetWork budget);
        void Update(BudgetWork budget);
        void Remove(BudgetWork budget);
        void RemoveSelecteds(List<BudgetWork> budgets);
        /// <summary>
        /// Cancel takes only the id, while Remove takes the whole object.
        /// </summary>
        void Cancel(int budgetId);
        BudgetWork GetBy(int id);
        IEnumerable<BudgetWork> GetBy(string project);
    }
}
