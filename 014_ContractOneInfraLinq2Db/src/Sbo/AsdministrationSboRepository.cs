/*
 * Reads the administration record from the current logged company's database by handing that
 * company's database reference and a query lambda to the base repository's Execute, returning the
 * first row found or null.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Sbo;

public class AsdministrationSboRepository : BaseRepository<AdministrationSbo>, IAdministrationSboRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public AsdministrationSboRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public AdministrationSbo? GetAdministrationSbo()
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // FirstOrDefault yields null when the table is empty; with several rows and no
            // ordering, which row comes back is unspecified.
            return GetTable<AdministrationSbo>(db).FirstOrDefault();
        });
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
        
    }
}
