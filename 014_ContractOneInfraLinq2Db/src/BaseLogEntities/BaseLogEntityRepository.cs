/*
 * Reads and writes log rows of any mapped type T in the logged-in company's database. The
 * repository's own entity type is the IBaseLogEntity interface, so each method takes its table
 * from T.
 */
using System.Linq;
using LinqToDB;
using ContractOne.Domain.BaseLogEntities;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.BaseLogEntities.DTOs;
using ContractOne.Domain.BaseLogEntities.Filters;
using LinqToDB.Linq;
using System.Linq.Expressions;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;
using System.Collections.Concurrent;

namespace ContractOne.Infra.Linq2Db.BaseLogEntities;

public class BaseLogEntityRepository(
    ITransactionControl transactionControl,
    IMappingCache mappingCache,
    ILoggedCompany loggedCompany
)
    : BaseRepository<IBaseLogEntity>(transactionControl, mappingCache), IBaseLogEntityRepository
{
    private readonly ILoggedCompany _loggedCompany = loggedCompany;

    public BaseLogEntityDto? GetLastInstanceLog<T>(string baseId) where T : class, IBaseLogEntity
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // Of the rows matching the base id, the one with the highest InstanceLog is projected
            // to the DTO; if nothing matches, the result is null.
            return GetTable<T>(db)
                .Where(BaseLogEntityFilter.GetByBaseIdLog<T>(baseId))
                .OrderByDescending(x=> x.InstanceLog)
                .Select(BaseLogEntityFilter.SelectLogFields<T>())
                .FirstOrDefault();
        });
    }

    public void Add<T>(T entity) where T : class, IBaseLogEntity
    {
        // Inserts directly through the connection using T's mapping, not through the base
        // repository's Add.
        Execute(_loggedCompany.CompanyDb, db => db.Insert(entity));
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
