/*
 * Inserts approval pattern ranges into the logged-in company's database through the base
 * repository. It offers no reads or changes, and its empty DefineStructure adds no mapping of its
 * own.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Approvals;

public class ApprovalPatternRangeRepository(
    ITransactionControl transactionControl,
    IMappingCache mappingCache,
    ILoggedCompany loggedCompany
)
    : BaseRepository<ApprovalPatternRange>(transactionControl, mappingCache), IApprovalPatternRangeRepository
{
    private readonly ILoggedCompany _loggedCompany = loggedCompany;


    public void Add(ApprovalPatternRange approvalPatternRange)
    {
        // The company database is read when the call runs, so the row goes to whichever company is
        // logged in then.
        Add(_loggedCompany.CompanyDb, approvalPatternRange);
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
