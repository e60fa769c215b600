/*
 * Adds an expense to a billing calculation line and reads back a calculation's expense entries as
 * a list.
 */
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations {
    public interface IBillCalcExpenseService {
        void AddExpense(BillingCalculation line);
        List<BillingCalculationExpense> GetBillingCalculationExpenses(BillingCalculation billCalc);
    }
}
