/*
 * Opens the LiteDB database at the configured admin path in shared connection mode; callers
 * dispose each instance.
 */
using LiteDB;

namespace ContractOne.Shared.Web.Admin.Repositories;

public class LiteDbHelper
{
    public static LiteDatabase GetDatabase()
    {
        string databasePath = LiteDbConfiguration.GetContractWebAdminDatabasePath();
        return new LiteDatabase($"Filename={databasePath}; Connection=Shared;");
    }
}
