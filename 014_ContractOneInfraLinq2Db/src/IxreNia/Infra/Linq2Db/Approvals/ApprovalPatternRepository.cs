using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Approvals;

/// <summary>
/// Repository for approval patterns in the logged company's database; it only inserts new patterns.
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

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
