/*
 * Reads and adds billing history records in the logged company's database. Histories can be listed
 * for one billing or added one at a time. Each call passes the company database to the base
 * repository.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings.BillingHists;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Billings
{
    public class BillingHistRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
            : BaseRepository<BillingHist>(transactionControl, mappingCache), IBillingHistRepository
    {
        private readonly ILoggedCompany _loggedCompany = loggedCompany;

        public List<BillingHist> GetByBillingId(int billingId)
        {
            // Returns every history row whose BillingId matches. A billing with no history gives
            // whatever GetBy returns for no matches.
            return GetBy(_loggedCompany.CompanyDb, x => x.BillingId == billingId);
        }
        
        public void Add(BillingHist billingHist)
        {
            Add(_loggedCompany.CompanyDb, billingHist);
        }

        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
