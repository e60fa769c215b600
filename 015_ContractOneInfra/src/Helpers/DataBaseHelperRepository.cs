/*
 * Forwards the server date and raw SQL text to ServerDate and Connection.Instance without changing
 * either.
 */
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.QueryHelpers;
using Obberel.DI;
using System.Data;

namespace ContractOne.Infra.Helpers;

public class DataBaseHelperRepository : IDataBaseHelperRepository
{
    public DateTime GetServerDate()
    {
        return ServerDate.GetServerDate();
    }

    public DataTable ExecuteQuery(string query)
    {
        return Connection.Instance.SqlServerQuery(query);
    }
}
