/*
 * Declares creation of a DataConnection, optionally for a named database.
 */
using ContractOne.Domain.ApplicationContext;

namespace ContractOne.Infra.Linq2Db.Databases;

public interface IDataConnectionFactory
{
    DataConnection NewConnection(string database = "");
}
