/*
 * Reads the company's administration record from the logged-in company's database. The logged
 * company given at construction supplies the CompanyDb that each call passes to the base Execute.
 * GetAdministrationSbo returns the table's first row, or null when the table is empty.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;
using System.Linq;

namespace ContractOne.Infra.Linq2Db.Sbo;

public class AdministrationSboRepository : BaseRepository<AdministrationSbo>, IAdministrationSboRepository
{
    private readonly ILoggedCompany _loggedCompany;
    public AdministrationSboRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany) :
        base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public AdministrationSbo GetAdministrationSbo()
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            return GetTable<AdministrationSbo>(db).FirstOrDefault();
        });
    }

    /// <summary>
    /// Adds no fluent mappings of its own.
    /// </summary>
    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder) { }
}
