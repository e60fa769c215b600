/*
 * Reads, adds and updates measurement lines in the logged company's database. It also totals the
 * part of a measurement that GetTotalToNotDeduceFromMsrLines selects. Every method passes
 * _loggedCompany.CompanyDb to a base-class helper.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Linq2Db.Measurements
{
    public class MeasurementLineRepository : BaseRepository<MeasurementLine>, IMeasurementLineRepository
    {
        private readonly ILoggedCompany _loggedCompany;

        public MeasurementLineRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
            : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        /// <summary>
        /// Looks up a single line by Id through the base GetSimpleBy.
        /// </summary>
        public MeasurementLine Get(int id)
        {
            return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);
        }

        public List<MeasurementLine> GetByMeasurementId(int measurementId)
        {
            return GetBy(_loggedCompany.CompanyDb, c => c.MeasurementId == measurementId);
        }

        public void Add(MeasurementLine measurementLine)
        {
            Add(_loggedCompany.CompanyDb, measurementLine);
        }

        public void Update(MeasurementLine measurementLine)
        {
            Update(_loggedCompany.CompanyDb, measurementLine);
        }

        /// <summary>
        /// Sums MeasurementTotal over the measurement's lines that are billed by calculation or
        /// come from a linked line. A line meeting both conditions is still one row, so it is
        /// counted once. For example, take lines of 100 (calculation), 50 (linked) and 30
        /// (neither): the result is 150.
        /// </summary>
        public decimal GetTotalToNotDeduceFromMsrLines(int measurementId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                // The filter and the Sum both sit on the table query, before any rows are
                // materialized.
                var totalMeasurementLines = GetTable<MeasurementLine>(db)
                    .Where(c => c.MeasurementId == measurementId &&
                                (c.BillingType == (int)BillingTypeEnum.Calculation || c.MeasurementLineSource == (int)MeasurementLineSourceEnum.MeasurementLineLinked))
                    .Sum(c => c.MeasurementTotal);

                return totalMeasurementLines;
            });
        }

        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
