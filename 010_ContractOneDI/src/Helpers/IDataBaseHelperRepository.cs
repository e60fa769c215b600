/*
 * Declares reading the server's date and running a query string into a DataTable.
 */
using System;
using System.Data;

using static SAPbobsCOM.BoDataServerTypes;

namespace ContractOne.DI.Helpers
{
    public interface IDataBaseHelperRepository
    {
        DateTime GetServerDate();
        DataTable ExecuteQuery(String query);
    }
}
