/*
 * Reads and writes measurement apportionment lines in the logged-in company's database. Unlike the
 * other billing repositories, its two queries take their predicates from
 * MeasurementApportionmentLineFilter rather than inline lambdas. Add and Update wrap one line for
 * the batch-based inherited helpers.
 */
using System.Collections.Generic;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Billings
{
    public class MeasurementApportionmentLineRepository : BaseRepository<MeasurementApportionmentLine>,
        IMeasurementApportionmentLineRepository
    {
        /// <summary>
        /// Provides CompanyDb, the database every method targets.
        /// </summary>
        private readonly ILoggedCompany _loggedCompany;

        public MeasurementApportionmentLineRepository(ITransactionControl transactionControl,
            IMappingCache mappingCache, ILoggedCompany loggedCompany) : base(transactionControl,
            mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        public MeasurementApportionmentLine Get(int id)
        {
            // The lookup predicate comes from MeasurementApportionmentLineFilter.Get, so the match
            // rule is defined there and not in this method.
            return GetSimpleBy(_loggedCompany.CompanyDb, MeasurementApportionmentLineFilter.Get(id));
        }

        public List<MeasurementApportionmentLine> GetByMeasurementApportionmentId(int measurementApportionmentId)
        {
            // Returns the lines chosen by the filter built from measurementApportionmentId, as a
            // list.
            return GetBy(_loggedCompany.CompanyDb,
                MeasurementApportionmentLineFilter.GetByMeasurementApportionmentId(measurementApportionmentId));
        }

        public void Add(MeasurementApportionmentLine measurementApportionmentLine)
        {
            // Passed as a one-element collection to the inherited Add.
            Add(_loggedCompany.CompanyDb, [measurementApportionmentLine]);
        }

        public void Update(MeasurementApportionmentLine measurementApportionmentLine)
        {
            // Passed as a one-element collection to the inherited Update, against the same company
            // database as the reads.
            Update(_loggedCompany.CompanyDb, [measurementApportionmentLine]);
        }

        /// <summary>
        /// Adds no fluent mapping rules for MeasurementApportionmentLine.
        /// </summary>
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
