/*
 * Declares a generic lookup of a value by field name, returned as T.
 */
using Obberel.DI;

namespace ContractOne.DI.Helpers.DataTableFunctions
{
    public interface IDataRowHelper
    {    
        public T GetValue<T>(string fieldName);
    }
}
