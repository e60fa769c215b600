/*
 * Reads, adds, updates and removes the taxes of measurement lines in the logged company's
 * database. One class serves both repository interfaces it implements. Every method reads
 * _loggedCompany.CompanyDb when it is called and hands it to a base-class helper.
 */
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
    /// The taxes of a measurement line, for both copies of the repository interface (the domain's
    /// in ContractOne.Domain.Measurements also adds, updates, removes and reads by key).
    /// </summary>
    public class MeasurementLineTaxRepository : BaseRepository<MeasurementLineTax>, IMeasurementLineTaxRepository, ContractOne.Domain.Measurements.IMeasurementLineTaxRepository
    {
        private readonly ILoggedCompany _loggedCompany;
        public MeasurementLineTaxRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        /// <summary>
        /// Runs the domain filter on the tax table inside Execute and returns the matches as a
        /// list.
        /// </summary>
        public List<MeasurementLineTax> GetByMeasurementLineId(int measurementLineId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                return GetTable<MeasurementLineTax>(db).Where(MeasurementLineTaxFilter.GetbyMeasurementLineId(measurementLineId)).ToList();
            });
        }

        /// <summary>
        /// Add, Update and Remove each only add the company database to the base call of the same
        /// name.
        /// </summary>
        public void Add(MeasurementLineTax measurementLineTax)
        {
            Add(_loggedCompany.CompanyDb, measurementLineTax);
        }

        public void Update(MeasurementLineTax measurementLineTax)
        {
            Update(_loggedCompany.CompanyDb, measurementLineTax);
        }

        public void Remove(MeasurementLineTax measurementLineTax)
        {
            Remove(_loggedCompany.CompanyDb, measurementLineTax);
        }

        /// <summary>
        /// GetByKey looks a tax up by Id through the base GetSimpleBy.
        /// </summary>
        public MeasurementLineTax GetByKey(int id)
        {
            return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);
        }

        /// <summary>
        /// Leaves the fluent mapping builder untouched.
        /// </summary>
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
