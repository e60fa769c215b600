/*
 * Defines only an empty constructor; it creates no connections.
 */
using LinqToDB;

namespace ContractOne.Infra.DbFactory;

public class DataConnectionFactory
{
    public DataConnectionFactory()
    {
    }
}
