/*
 * Manages budget works and their lines through the budget repository. Most writes are wrapped in a
 * TransactionScope, so an exception thrown before Complete rolls back the work enlisted in that
 * scope. Lookups by id throw when no budget is found instead of returning null, and GetBy(int)
 * also loads the lines. Update is the involved path: it rewrites the header, deletes stored lines
 * missing from the incoming list, points every incoming line at the budget, then updates or
 * inserts each line.
 */
using ContractOne.Domain;
using ContractOne.Domain.Services.WorkPlans;
using ContractOne.Domain.WorkPlans;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace ContractOne.Business.WorkPlans
{
    public class BudgetService : IBudgetService
    {
        private IBudgetWorkRepository _budgetRepository;
        private IWorkPlanRepository _workPlanRepository;

        public BudgetService( IBudgetWorkRepository budgetRepository, IWorkPlanRepository workPlanRepository)
        {
            _budgetRepository = budgetRepository;
            _workPlanRepository = workPlanRepository;
        }

        public void Add(BudgetWork budget)
        {
            using (TransactionScope scope = new TransactionScope())
            {
                // Validate runs inside the scope, so if it throws, the insert is skipped and the
                // scope is disposed without Complete.
                budget.Validate();
                _budgetRepository.Add(budget);
                scope.Complete();
            }
        }

        public void Cancel(int budgetId)
        {
            var budgetFounded = _budgetRepository.GetById(budgetId);
            if (budgetFounded == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.DocumentAlreadyExists));
            }
            _budgetRepository.Cancel(budgetId);
        }

        public BudgetWork GetBy(int id)
        {
            var budgetFounded = _budgetRepository.GetById(id);
            if (budgetFounded == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.DocumentAlreadyExists));
            }
            // The header lookup does not bring the lines; they are fetched separately and attached
            // before returning.
            budgetFounded.Lines = _budgetRepository.GetLinesByBudgetId(id);
            return budgetFounded;
        }

        public IEnumerable<BudgetWork> GetBy(string prjCode)
        {
            return _budgetRepository.GetBy(prjCode);
        }

        public void Remove(BudgetWork budget)
        {
            using (TransactionScope scope = new TransactionScope())
            {
                // The stored budget is looked up by the argument's Id, and that stored instance is
                // removed rather than the argument.
                var budgetFounded = _budgetRepository.GetById(budget.Id);
                if (budgetFounded == null)
                {
                    throw new Exception(MessageService.Message(MessageSystem.DocumentAlreadyExists));
                }
                _budgetRepository.Remove(budgetFounded);
                scope.Complete();
            }
        }

        public void RemoveSelecteds(List<BudgetWork> budgets)
        {
            using (TransactionScope scope = new TransactionScope())
            {
                if (budgets.Count < 0)
                {
                    throw new Exception(MessageService.Message(MessageSystem.ListIsNotEmpty));
                }
                // An exception from any removal leaves the scope uncompleted, so work enlisted in
                // it for earlier removals is rolled back too.
                budgets.ForEach(x =>
                {
                    _budgetRepository.Remove(x);
                });
                scope.Complete();
            }
        }
        public void Update(BudgetWork budget)
        {
            var budgetFounded = _budgetRepository.GetById(budget.Id);
            if (budgetFounded == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.DocumentAlreadyExists));
            }
            // The existence check and validation happen before the transaction starts.
            budget.Validate();

            using (TransactionScope scope = new TransactionScope())
            {
                _budgetRepository.Update(budget);
                var linesRemove = _budgetRepository.GetLinesByBudgetId(budgetFounded.Id).Where(r => !budget.Lines.Any(c => c.Id == r.Id)).ToList();
                if (linesRemove.Count() != 0)
                {
                    linesRemove.ForEach(line =>
                    {
                        _budgetRepository.RemoveLine(line);
                    });
                }
                
                // Every incoming line is reassigned to the stored budget's Id before saving.
                budget.Lines.ForEach(c => {
                    c.BudgetId = budgetFounded.Id;
                });

                budget.Lines.ForEach(line =>
                {
                    if (line.Id > 0)
                    {
                        if (_budgetRepository.GetBudgetLineBy(line.Id) != null)
                        {
                            _budgetRepository.UpdateLine(line);
                        }
                    }
                    else
                    {
                        _budgetRepository.AddLine(line);
                    }
                   
                });
                scope.Complete();
            }
        }
    }
}
