/*
 * Inserts approval pattern sequence entries into the logged-in company's database through the base
 * repository. It offers nothing else, and its empty DefineStructure adds no mapping of its own.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Approvals;

public class ApprovalPatternSeqRepository(
    ITransactionControl transactionControl,
    IMappingCache mappingCache,
    ILoggedCompany loggedCompany
)
    : BaseRepository<ApprovalPatternSeq>(transactionControl, mappingCache), IApprovalPatternSeqRepository
{
    private readonly ILoggedCompany _loggedCompany = loggedCompany;


    public void Add(ApprovalPatternSeq approvalPatternSeq)
    {
        Add(_loggedCompany.CompanyDb, approvalPatternSeq);
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
