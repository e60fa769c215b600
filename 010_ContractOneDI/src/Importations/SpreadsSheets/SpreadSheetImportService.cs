/*
 * Reads Excel workbooks through EPPlus. One public method lists the worksheet names of a file, and
 * the other turns one named worksheet into a DataTable. Each call opens its own ExcelPackage and
 * disposes it once the result is built. The first row of the worksheet's used range supplies the
 * column names, and every later row in that range becomes one DataRow. Columns are created only
 * while the first data row is being filled.
 */
using System.Data;
using ContractOne.Common.Localizations;
using ContractOne.DI.Exceptions;
using OfficeOpenXml;

namespace ContractOne.DI.Importations.SpreadsSheets
{
    public class SpreadSheetImportService : ISpreadSheetImportService
    {
        /// <summary>
        /// Row 1 of a worksheet. The column headers are read from the first row of the used range.
        /// </summary>
        private const int FIRST_ROW = 1;
        public List<string> GetSheetNames(string fileName)
        {
            using (var package = new ExcelPackage(new FileInfo(fileName)))
            {
                return GetSpreadSheetNames(package);
            }
        }
        private List<string> GetSpreadSheetNames(ExcelPackage package)
        {
            List<string> sheets = new List<string>();
            foreach (var worksheet in package.Workbook.Worksheets)
                sheets.Add(worksheet.Name);
            return sheets;
        }

        public DataTable GetSpreadsheet(string fileName, string sheetName)
        {
            using (var package = new ExcelPackage(new FileInfo(fileName)))
            {
                return CreateTable(package, sheetName);
            }
        }
        private DataTable CreateTable(ExcelPackage package, string sheetName)
        {
            // When no worksheet carries that name, the lookup gives null and
            // SheetNotSelectedException is thrown before any DataTable is created.
            var workSheet = package.Workbook.Worksheets[sheetName]
                ?? throw new SheetNotSelectedException();
            DataTable table = new DataTable(workSheet.Name);
            AddRows(workSheet, table);
            return table;
        }
        private void AddRows(ExcelWorksheet workSheet, DataTable table)
        {
            var workSheetDimension = workSheet.Dimension;
            // Dimension is null when the worksheet has no used cells. A sheet holding only the
            // header row passes this check but yields a table with no rows and no columns, because
            // the loop below never runs.
            if (workSheetDimension is null)
                throw new Exception(LanguageExtension.i18n("Planilha não pode estar vazia."));

            // Starts one row after the used range begins, so that row is skipped as the header.
            // The headers are read from that same first used row.
            for (var row = workSheetDimension.Start.Row + 1; row <= workSheetDimension.End.Row; row++)
            {
                AddRow(workSheet, row, table);
            }
        }
        private void AddRow(ExcelWorksheet workSheet, int row, DataTable table)
        {
            DataRow newRow = table.NewRow();
            AddOrFillColumns(workSheet, row, table, newRow);
            table.Rows.Add(newRow);
        }
        private void AddOrFillColumns(ExcelWorksheet workSheet, int row, DataTable table, DataRow newRow)
        {
            for (var column = workSheet.Dimension.Start.Column; column <= workSheet.Dimension.End.Column; column++)
            {
                FillColumn(workSheet, row, table, newRow, column);
            }
        }
        private void FillColumn(ExcelWorksheet workSheet, int row, DataTable table, DataRow newRow, int column)
        {
            // A blank header cell produces no DataColumn, and the values under it are dropped from
            // every row.
            if (workSheet.Cells[workSheet.Dimension.Start.Row, column].Value == null) return;

            // Headers with the same text share one column. With two headers Qty, the first adds
            // the column and the second finds it already present, so each row keeps the value from
            // the rightmost Qty.
            var columnName = workSheet.Cells[workSheet.Dimension.Start.Row, column].Value.ToString() ?? "";
            var cell = workSheet.Cells[row, column].Value;

            AddColumnIfNecessary(row, table, columnName);
            newRow[columnName] = cell;
        }
        private void AddColumnIfNecessary(int row, DataTable table, string columnName)
        {
            // HasColumn returns true when a column must be added, which happens only during the
            // first data row and only for a name not yet in the table. On later rows every column
            // already exists.
            if (HasColumn(row, table, columnName))
                table.Columns.Add(columnName);
        }
        private bool HasColumn(int row, DataTable table, string columnName)
        {
            // True only while the first data row is being filled, before any row is added.
            var isFirstRow = table.Rows.Count == 0;
            var hasntThisName = !table.Columns.Contains(columnName);

            return isFirstRow && hasntThisName;
        }        
    }
}
