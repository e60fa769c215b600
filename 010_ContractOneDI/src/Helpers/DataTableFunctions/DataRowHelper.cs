using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Helpers.DataTableFunctions
{
    /// <summary>
    /// Reads the fields of one data row by column name, converted to the requested type; a null
    /// column gives the type's default (null for strings and nullable types).
    /// </summary>
    public class DataRowHelper : IDataRowHelper
    {
        private readonly DataRow _row;

        public DataRowHelper(DataRow row)
        {
            _row = row;
        }

        public T GetValue<T>(string fieldName)
        {
            return TableAdapterField.ConvertTo<T>(_row[fieldName]);
        }
    }
}
