using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.UnitMeasures;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.UnitMeasures;

/// <summary>
/// The add-on's units of measure, in the logged company's database.
/// </summary>
public class UnitMeasureRepository : BaseRepository<UnitMeasure>, IUnitMeasureRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public UnitMeasureRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
        : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    /// <summary>
    /// The symbol is the key; null when no unit has it.
    /// </summary>
    public UnitMeasure GetUnitMeasureBySymbol(string symbol)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Symbol == symbol);
    }

    public void Add(UnitMeasure unitMeasure)
    {
        Add(_loggedCompany.CompanyDb, unitMeasure);
    }

    public void Update(UnitMeasure unitMeasure)
    {
        Update(_loggedCompany.CompanyDb, unitMeasure);
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
