using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Linq2Db.Measurements
{
    /// <summary>
    /// Read-only access to the taxes of a measurement line; adding and updating go through the base
    /// repository.
    /// </summary>
    public class MeasurementLineTaxRepository : BaseRepository<MeasurementLineTax>, IMeasurementLineTaxRepository
    {
        private readonly ILoggedCompany _loggedCompany;
        public MeasurementLineTaxRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        /// <summary>
        /// The filter lives in the domain, so the same rule can be shared outside this repository.
        /// </summary>
        public List<MeasurementLineTax> GetByMeasurementLineId(int measurementLineId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                // The query runs inside Execute, which opens the connection for the logged
                // company's database.
                return GetTable<MeasurementLineTax>(db).Where(MeasurementLineTaxFilter.GetbyMeasurementLineId(measurementLineId)).ToList();
            });
        }

        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
