/*
 * Declares a spreadsheet import of product expense periods. It implements IProcess and raises
 * start, per-document and end events, all sharing the OnProcessDocumentsHandle delegate. It
 * exposes the expected item column count and the period-line column names, writes a sheet to a
 * target path, and saves period lines read from a DataTable under a given expense and period.
 */
using ContractOne.DI.Helpers.Events;
using System.Data;

namespace ContractOne.DI.Undertakings.Products.ProductExpenses.Services
{
    public interface IProductExpenseImportationService : IProcess
    {
        event OnProcessDocumentsHandle OnProcessDoc;
        event OnProcessDocumentsHandle OnStartProcessDoc;
        event OnProcessDocumentsHandle OnEndProcessDoc;
        int QtdColumnsSheetItems { get; }
        List<string> PeriodLineColumns { get; }
        void SaveSheetInDirectory(string targetPath);
        List<ProductExpensePeriodLine> SavePeriodLines(DataTable dataTable, ProductExpense expense, ProductExpensePeriod period);
    }
}
