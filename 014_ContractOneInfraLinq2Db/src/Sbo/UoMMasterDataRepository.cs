/*
 * Looks up a unit of measure in the logged company's database by its UoM code, using the predicate
 * built by UoMMasterDataFilter.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo.MeasuresUnits;
using ContractOne.Infra.Linq2Db.Databases;

namespace ContractOne.Infra.Linq2Db.Sbo;

public class UoMMasterDataRepository : BaseRepository<UoMMasterData>, IUoMMasterDataRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public UoMMasterDataRepository(
        ITransactionControl transactionControl,
        IMappingCache mappingCache,
        ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    /// <summary>
    /// Returns what GetSimpleBy yields for that predicate; the nullable return type allows null
    /// when no unit matches.
    /// </summary>
    public UoMMasterData? GetUnitMeasureByUomCode(string uomCode)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, UoMMasterDataFilter.GetUnitMeasureByUomCode(uomCode));
    }

    protected override void DefineStructure(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
    {
        //No action necessary. This class already has the mapping defined.
    }
}
