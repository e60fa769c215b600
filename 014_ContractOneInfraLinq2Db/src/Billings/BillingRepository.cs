/*
 * Loads and saves billings in the logged-in company's database. Simple reads and writes go through
 * inherited BaseRepository helpers. The two custom queries run inside Execute, which supplies the
 * database connection, and build LINQ joins there. The waiting-billing query picks a HANA or SQL
 * Server id-set builder based on the connection type. Each query is turned into a list before the
 * callback returns.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Billings.BillingLines;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using ContractOne.Infra.Linq2Db.Helpers;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Billings
{
    public class BillingRepository : BaseRepository<Billing>, IBillingRepository
    {
        private readonly ILoggedCompany _loggedCompany;
        /// <summary>
        /// Tells GetWaitingBilling which id-set builder fits the connected database.
        /// </summary>
        private readonly IDatabaseConnectionTypes _databaseConnectionTypes;

        public BillingRepository(ITransactionControl transactionControl, IMappingCache mappingCache,
            ILoggedCompany loggedCompany, IDatabaseConnectionTypes databaseConnectionTypes) : base(
            transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
            _databaseConnectionTypes = databaseConnectionTypes;
        }

        public Billing Get(int id)
        {
            return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);
        }

        public void Add(Billing billing)
        {
            Add(_loggedCompany.CompanyDb, [billing]);
        }

        public void Update(Billing billing)
        {
            Update(_loggedCompany.CompanyDb, [billing]);
        }

        public List<Billing> GetWaitingBilling(IEnumerable<int> ids)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                // The requested ids become a joinable set with a builder for the detected
                // database: FromJsonHana when IsHana is true, otherwise FromJsonSqlServer.
                var idSetSource = _databaseConnectionTypes.IsHana()
                    ? IdSetSource.FromJsonHana(db, ids)
                    : IdSetSource.FromJsonSqlServer(db, ids);
                // An inner join keeps only billings whose Id is in the set, then keeps the
                // WaitingBilling ones. Example: for ids {5, 7, 9}, where billing 5 is waiting, 7
                // is canceled and 9 does not exist, the result is [5]. ToList runs the query while
                // db from Execute is still in scope.
                return GetTable<Billing>(db)
                    .Join(idSetSource, billing => billing.Id, tid => tid.Id, (billing, tid) => new { billing, tid })
                    .Where(h => h.billing.BillingStatusId == (int)BillingStatusEnum.WaitingBilling).Select(h => h.billing).ToList();
            });
        }

        public List<Billing> GetNotCanceledByMeasurementId(int measurementId, int billingIdToIgnore)
        {
            // One row is produced per matching billing line, so a billing with two lines for the
            // measurement appears twice. Example: measurementId 10, billing 3 has two lines for
            // it, billing 4 one, billingIdToIgnore 4 gives [3, 3], ordered by billing Id.
            return Execute(_loggedCompany.CompanyDb, db =>
                GetTable<Billing>(db)
                    .Join(GetTable<BillingLine>(db), billing => billing.Id, billingLine => billingLine.BillingId,
                        (billing, billingLine) => new { billing, billingLine })
                    .Where(h => h.billing.BillingStatusId != (int)BillingStatusEnum.Canceled &&
                                h.billingLine.MeasurementId == measurementId &&
                                h.billingLine.BillingId != billingIdToIgnore).OrderBy(x => x.billing.Id)
                    .Select(h => h.billing).ToList());
        }

        /// <summary>
        /// Adds no fluent mapping rules for Billing.
        /// </summary>
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
