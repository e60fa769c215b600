/*
 * Filters for LiteDB queries over ServiceConnection records by name, server or numeric provider.
 * The name and server filters trim the argument and ignore case.
 */
using ContractOne.Shared.Web.Admin.Models;
using LiteDB;

namespace ContractOne.Shared.Web.Extensions.LiteDbQueries;

public static class ServiceConnectionQueryExtensions
{
    public static ILiteQueryable<ServiceConnection> WithName(this ILiteQueryable<ServiceConnection> query, string name)
    {
        // Only the argument is trimmed, not the stored value, so a stored name with surrounding
        // spaces will not match.
        return query.Where(x => x.Name.Equals(name.Trim(), StringComparison.InvariantCultureIgnoreCase));
    }

    public static ILiteQueryable<ServiceConnection> WithServer(this ILiteQueryable<ServiceConnection> query, string server)
    {
        return query.Where(x => x.ServerName.Equals(server.Trim(), StringComparison.InvariantCultureIgnoreCase));
    }

    public static ILiteQueryable<ServiceConnection> WithProvider(this ILiteQueryable<ServiceConnection> query, int provider)
    {
        return query.Where(x => x.DBProvider == provider);
    }
}
