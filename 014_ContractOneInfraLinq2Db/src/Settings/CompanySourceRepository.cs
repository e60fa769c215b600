using System.Linq;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Settings.CompanySources;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Settings;

/// <summary>
/// The company sources (branch databases and their ERP logins), in the logged company's database.
/// </summary>
public class CompanySourceRepository : BaseRepository<CompanySource>, ICompanySourceRepository
{
    private readonly ILoggedCompany _loggedCompany;

    public CompanySourceRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
        : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
    }

    public CompanySource Get(int id)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);
    }

    public void Add(CompanySource companySource)
    {
        Add(_loggedCompany.CompanyDb, companySource);
    }

    public void Update(CompanySource companySource)
    {
        Update(_loggedCompany.CompanyDb, companySource);
    }

    /// <summary>
    /// Null when no source has the id.
    /// </summary>
    public CompanySourceBplIdDto GetSourceBplIdDTO(int companySrouceId)
    {
        return ExecuteWithTable(_loggedCompany.CompanyDb, table => table
            .Where(x => x.Id == companySrouceId)
            .Select(x => new CompanySourceBplIdDto { Id = x.Id, CompanyName = x.CompanyName, BusinessPlaceId = x.BusinessPlaceId })
            .FirstOrDefault());
    }

    /// <summary>
    /// The stored login as it is kept (the password encrypted); the service decrypts it and builds
    /// the Service Layer credentials. Null when no source has the id.
    /// </summary>
    public CompanySourceCredentialDto GetCompanySourceCredentialDto(int companySrouceId)
    {
        return ExecuteWithTable(_loggedCompany.CompanyDb, table => table
            .Where(x => x.Id == companySrouceId)
            .Select(x => new CompanySourceCredentialDto
            {
                Id = x.Id,
                CompanyName = x.CompanyName,
                BusinessPlaceId = x.BusinessPlaceId,
                UserName = x.UserName,
                Password = x.Password
            })
            .FirstOrDefault());
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
