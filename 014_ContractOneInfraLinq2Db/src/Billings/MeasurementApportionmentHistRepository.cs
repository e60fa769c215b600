/*
 * Stores the history entries of measurement apportionments in the logged-in company's database. It
 * can list the entries for one apportionment and add new ones. It has no update method. Each call
 * passes _loggedCompany.CompanyDb to an inherited BaseRepository helper.
 */
using System.Collections.Generic;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentHists;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Billings
{
    public class MeasurementApportionmentHistRepository : BaseRepository<MeasurementApportionmentHist>,
        IMeasurementApportionmentHistRepository
    {
        /// <summary>
        /// Source of the company database, read at each call.
        /// </summary>
        private readonly ILoggedCompany _loggedCompany;

        public MeasurementApportionmentHistRepository(ITransactionControl transactionControl, IMappingCache mappingCache,
            ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        public List<MeasurementApportionmentHist> GetByMeasurementApportionmentId(int measurementApportionmentId)
        {
            // Matches on MeasurementApportionmentId and returns every matching history row as a
            // list.
            return GetBy(_loggedCompany.CompanyDb, x => x.MeasurementApportionmentId == measurementApportionmentId);
        }

        public void Add(MeasurementApportionmentHist measurementApportionmentHist)
        {
            // The entry goes to the batch-based inherited Add as a one-element collection.
            Add(_loggedCompany.CompanyDb, [measurementApportionmentHist]);
        }

        /// <summary>
        /// Adds no fluent mapping rules for MeasurementApportionmentHist.
        /// </summary>
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
