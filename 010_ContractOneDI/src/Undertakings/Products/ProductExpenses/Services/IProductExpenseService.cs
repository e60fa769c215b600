/*
 * Declares the product expense service. Filtered queries work at several depths: expenses with
 * their lines, expenses alone, the periods under an expense id, and the lines under a period id.
 * It also offers lookup by item code, an activity test for a period line, and add, update and
 * remove.
 */
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Measurements;
using System.Collections.Generic;

namespace ContractOne.DI.Undertakings.Products.ProductExpenses.Services
{
    public interface IProductExpenseService
    {
        List<ProductExpense> GetProductExpenseAndLinesBy(ProductExpenseFilter filter);
        List<ProductExpense> GetProductExpenseBy(ProductExpenseFilter filter);
        List<ProductExpensePeriod> GetExpensePeriodBy(ProductExpenseFilter filter, int expenseId);
        List<ProductExpensePeriodLine> GetPeriodLineBy(ProductExpenseFilter filter, int periodId);
        List<ProductExpense> GetByItemCode(string itemCode);
        bool IsExpensePeriodLineActive(int periodLineId);
        void Add(ProductExpense expense);
        void Update(ProductExpense expense);
        void Remove(ProductExpense expense);
        /// <summary>
        /// ClosePeriodLines takes the measurement-line expense links plus the MeasurementLine; its
        /// counterpart OpenPeriodLines takes only the links.
        /// </summary>
        void ClosePeriodLines(List<MeasurementLineExpense> msrLineExpenses, MeasurementLine measurementLine);
        void OpenPeriodLines(List<MeasurementLineExpense> msrLineExpenses);
    }
}
