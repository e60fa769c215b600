/*
 * Declares item-line operations for expense apportionments: listing by item id, a status test
 * against ExpenseApportionmentStatusEnum, creation from a DataRow, and closing or provisioning a
 * line against a MeasurementLine.
 */
using ContractOne.DI.Measurements;
using System.Data;

namespace ContractOne.DI.Undertakings.Products.ExpenseApportionments.Services
{
    public interface IExpenseApportionmentItemLineService
    {
        List<ExpenseApportionmentItemLine> GetAppItemLines(int appItemId);
        bool IsStatus(int id, ExpenseApportionmentStatusEnum status);
        /// <summary>
        /// The line is built from a System.Data row, so the row's columns are the whole input.
        /// </summary>
        ExpenseApportionmentItemLine CreateExpAppItemLine(DataRow row);
        /// <summary>
        /// CloseLine and ProvisionLine both take the line id and a MeasurementLine and return the
        /// resulting line.
        /// </summary>
        ExpenseApportionmentItemLine CloseLine(int expAppItemLineId, MeasurementLine msrLine);
        ExpenseApportionmentItemLine ProvisionLine(int expAppItemLineId, MeasurementLine msrLine);
    }
}
