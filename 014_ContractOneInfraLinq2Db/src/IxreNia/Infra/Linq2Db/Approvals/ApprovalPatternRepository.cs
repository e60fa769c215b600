using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Approvals;

/// <summary>
/// Repository for approval patterns in the logged company's database: inserts them, reads one by
/// id and finds the one in force for a place.
/// </summary>
public class ApprovalPatternRepository(
    ITransactionControl transactionControl,
    IMappingCache mappingCache,
    ILoggedCompany loggedCompany
)
    : BaseRepository<ApprovalPattern>(transactionControl, mappingCache), IApprovalPatternRepository
{
    private readonly ILoggedCompany _loggedCompany = loggedCompany;


    public void Add(ApprovalPattern approvalPattern)
    {
        Add(_loggedCompany.CompanyDb, approvalPattern);
    }

    public ApprovalPattern GetById(int id)
    {
        return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);
    }

    public ApprovalPattern GetEffectivePattern(int placeId)
    {
        var effectiveDate = DateTime.Now;

        return Execute(_loggedCompany.CompanyDb, db => GetTable(db)
            .Where(ap => ap.PlaceId == placeId && ap.EffectiveDate <= effectiveDate)
            .OrderByDescending(ap => ap.EffectiveDate)
            .FirstOrDefault());
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
