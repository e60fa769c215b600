/*
 * Merges a list of command expenses into a measurement's additional expenses, using ExpnsCode as
 * the key. Codes that are new are added, codes that are missing from the command are removed or
 * marked deleted, and codes that appear on both sides are updated. The measurement then
 * recalculates its expenses. Every percent is derived from the document total read before any
 * change.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses
{
    public class MeasurementAdditionalExpenseService : IMeasurementAdditionalExpenseService
    {
        public void SynchronizeAdditionalExpenses(Measurement measurement,
            List<CreateMeasurementAdditionalExpenseCommand> command)
        {
            var msrDocTotal = measurement.DocTotal;
            var expensesFromMsr = measurement.AdditionalExpenses;

            // All three lists are built before anything is modified. Duplicate codes in the
            // command each produce their own add or update.
            var expensesToAdd = command.Where(c => !expensesFromMsr.Any(e => e.ExpnsCode == c.ExpnsCode)).ToList();
            var expensesToRemove = expensesFromMsr.Where(c => !command.Any(e => e.ExpnsCode == c.ExpnsCode)).ToList();
            var expensesToUpdate = command.Where(c => expensesFromMsr.Any(e => e.ExpnsCode == c.ExpnsCode)).ToList();

            AddExpenses(measurement, expensesToAdd, msrDocTotal);
            RemoveExpenses(measurement, expensesToRemove);
            UpdateExpenses(expensesFromMsr, expensesToUpdate, msrDocTotal);

            measurement.CalcAdditionalExpenses();
        }

        private void AddExpenses(Measurement measurement, List<CreateMeasurementAdditionalExpenseCommand> expensesToAdd, decimal docTotal)
        {
            foreach (var expense in expensesToAdd)
            {
                var lineTotal = expense.LineTotal;
                var additionalExpense = DBContractOne.CreateObject<MeasurementAdditionalExpense>();
                additionalExpense.ExpnsCode = expense.ExpnsCode;
                additionalExpense.ExpnsName = expense.ExpnsName;
                additionalExpense.Comments = expense.Comments;
                additionalExpense.LineTotal = lineTotal;
                additionalExpense.CalcPercent(docTotal, lineTotal);

                measurement.AdditionalExpenses.Add(additionalExpense);
            }
        }

        /// <summary>
        /// Expenses in insert state leave the collection; the others stay with their state set to
        /// delete.
        /// </summary>
        private void RemoveExpenses(Measurement measurement, List<MeasurementAdditionalExpense> expensesToRemove)
        {
            foreach (var expense in expensesToRemove)
            {
                if (expense.StateRecord == eState.insert) measurement.AdditionalExpenses.Remove(expense);
                else expense.StateRecord = eState.delete;
            }
        }

        private void UpdateExpenses(IEnumerable<MeasurementAdditionalExpense> expensesFromMsr,
            List<CreateMeasurementAdditionalExpenseCommand> expensesToUpdate, decimal docTotal)
        {
            foreach (var expense in expensesToUpdate)
            {
                var lineTotal = expense.LineTotal;
                // A match exists because every code in this list was present on the measurement
                // when the lists were built. Only Comments and LineTotal are copied, so ExpnsName
                // keeps its stored value.
                var msrExpense = expensesFromMsr.FirstOrDefault(c => c.ExpnsCode == expense.ExpnsCode);
                msrExpense.Comments = expense.Comments;
                msrExpense.LineTotal = lineTotal;
                msrExpense.CalcPercent(docTotal, lineTotal);
                // Forces an update state on rows already saved, even if no value changed.
                if (msrExpense.StateRecord != eState.insert) msrExpense.StateRecord = eState.update;
            }
        }
    }
}
