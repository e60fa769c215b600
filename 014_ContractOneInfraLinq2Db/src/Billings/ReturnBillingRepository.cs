/*
 * Inserts return billings into the logged-in company's database through the base repository, which
 * also receives the transaction control and mapping cache. No other operation is offered.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings.ReturnBillings;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Billings;

public class ReturnBillingRepository(
    ITransactionControl transactionControl,
    IMappingCache mappingCache,
    ILoggedCompany loggedCompany
)
    : BaseRepository<ReturnBilling>(transactionControl, mappingCache), IReturnBillingRepository
{
    private readonly ILoggedCompany _loggedCompany = loggedCompany;

    public void Add(ReturnBilling returnBilling)
    {
        // The company database is read when the call runs, so the insert targets the company
        // logged in at that moment.
        Add(_loggedCompany.CompanyDb, returnBilling);
    }

    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
