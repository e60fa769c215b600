/*
 * A filter that matches Service records by name, trimming the argument and ignoring case.
 */
using ContractOne.Shared.Web.Admin.Models;
using LiteDB;

namespace ContractOne.Shared.Web.Extensions.LiteDbQueries;

public static class ServiceQueryExtensions
{
    public static ILiteQueryable<Service> WithName(this ILiteQueryable<Service> query, string name)
    {
        return query.Where(x => x.Name.Equals(name.Trim(), StringComparison.InvariantCultureIgnoreCase));
    }
}
