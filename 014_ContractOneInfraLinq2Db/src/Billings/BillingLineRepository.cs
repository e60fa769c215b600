/*
 * Reads and writes billing lines in the logged-in company's database. Each method forwards to an
 * inherited BaseRepository helper with _loggedCompany.CompanyDb, so the database is looked up on
 * every call instead of being fixed when the repository is built.
 */
using System.Collections.Generic;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Billings
{
    public class BillingLineRepository : BaseRepository<BillingLine>, IBillingLineRepository
    {
        /// <summary>
        /// Supplies the company database; its CompanyDb is read again on every call rather than
        /// copied into a field here.
        /// </summary>
        private readonly ILoggedCompany _loggedCompany;

        public BillingLineRepository(ITransactionControl transactionControl, IMappingCache mappingCache,
            ILoggedCompany loggedCompany) : base(
            transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        public BillingLine Get(int id)
        {
            return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);
        }

        public List<BillingLine> GetByBillingId(int billingId)
        {
            // Returns every line whose BillingId matches, as a list.
            return GetBy(_loggedCompany.CompanyDb, x => x.BillingId == billingId);
        }

        public void Add(BillingLine billingLine)
        {
            // The single line is wrapped in a one-element collection because the inherited Add
            // works on a batch.
            Add(_loggedCompany.CompanyDb, [billingLine]);
        }

        public void Update(BillingLine billingLine)
        {
            Update(_loggedCompany.CompanyDb, [billingLine]);
        }

        /// <summary>
        /// Adds no fluent mapping rules for BillingLine.
        /// </summary>
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
