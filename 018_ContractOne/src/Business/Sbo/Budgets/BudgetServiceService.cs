/*
 * Builds a budget for one account code by reading the budget from its repository and setting its
 * balance to the account's CurrTotal taken from the account repository, with both lookups using
 * the same code.
 */
using ContractOne.Domain.BusinessOne.Accounts;
using ContractOne.Domain.BusinessOne.Budget;
using ContractOne.Domain.Sbo;

namespace ContractOne.Business.Sbo.Budgets
{
    public class BudgetServiceService : IBudgetService
    {
        private IAccountRepository _accountRepository;
        private IBudgetRepository _budgetRepository;

        public BudgetServiceService(IBudgetRepository budgetRepository, IAccountRepository accountRepository)
        {
            _accountRepository = accountRepository;
            _budgetRepository = budgetRepository;
        }

        public Budget GetBudgetByAccount(string accounCode)
        {
            var budget = _budgetRepository.GetBudgetByAccount(accounCode);
            var acc = _accountRepository.GetBalance(accounCode);
            // SetBalance overwrites the balance on the fetched budget with the account's current
            // total before it is returned.
            budget.SetBalance(acc.CurrTotal);
            return budget;
        }
    }
}
