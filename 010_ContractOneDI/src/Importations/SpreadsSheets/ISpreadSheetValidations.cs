/*
 * Validation checks for spreadsheet imports on the file, the sheet, single fields by DbType and
 * the columns. ValidSheetColumns checks either a column count or a field-name list.
 */
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Importations.SpreadsSheets;

public interface ISpreadSheetValidations
{
    public void ValidFields(DataRow row, string fieldName, DbType type);

    void ValidFile(string fileName);

    void ValidSheetColumns(DataTable sheet, int qtdColumns);
    
    void ValidSheet(DataTable sheet);

    void ValidSheetColumns(DataTable sheet, List<string> tableFields);
}
