using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Settings.TaxModelUsers;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Settings;

/// <summary>
/// Tax models per company source and ERP usage, in the logged company's database.
/// </summary>
public class TaxModelUserRepository : BaseRepository<TaxModelUser>, ITaxModelUserRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public TaxModelUserRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
        : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public TaxModelUser Get(int id)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);
    }

    /// <summary>
    /// The tax model set for a company source (branch) and an ERP usage; null when none is set.
    /// </summary>
    public TaxModelUser GetByCompanySourceIdAndUsageId(int companySouceId, int usageId)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, x => x.CompanyId == companySouceId && x.SapUseId == usageId);
    }

    public void Add(TaxModelUser taxModelUser)
    {
        Add(_loggedCompany.CompanyDb, taxModelUser);
    }

    public void Update(TaxModelUser taxModelUser)
    {
        Update(_loggedCompany.CompanyDb, taxModelUser);
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
