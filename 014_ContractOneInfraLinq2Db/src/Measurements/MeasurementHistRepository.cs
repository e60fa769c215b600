/*
 * Reads and adds measurement history records in the logged company's database. Each public method
 * passes _loggedCompany.CompanyDb to the matching base-class helper, so the company is read at
 * call time.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements.MeasurementHists;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Linq2Db.Measurements
{
    public class MeasurementHistRepository : BaseRepository<MeasurementHist>, IMeasurementHistRepository
    {
        private readonly ILoggedCompany _loggedCompany;

        public MeasurementHistRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
            : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        /// <summary>
        /// Returns every history record whose MeasurementId matches, through the base GetBy.
        /// </summary>
        public List<MeasurementHist> GetByMeasurementId(int measurementId)
        {
            return GetBy(_loggedCompany.CompanyDb, x => x.MeasurementId == measurementId);
        }

        /// <summary>
        /// The public one-argument Add adds the target database and passes the record to the base
        /// overload.
        /// </summary>
        public void Add(MeasurementHist measurementHist)
        {
            Add(_loggedCompany.CompanyDb, measurementHist);
        }

        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
