/*
 * Reads spreadsheet files: lists a file's sheet names, or loads one named sheet as a DataTable.
 */
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Importations.SpreadsSheets
{
    public interface ISpreadSheetImportService
    {
        List<string> GetSheetNames(string fileName);

        DataTable GetSpreadsheet(string fileName, string sheetName);
    }
}
