/*
 * Persists measurement history records through the shared base repository; every public method
 * forwards to a base overload with null as the extra argument. The mapping names the table from
 * the prefixed type name, marks Id as identity and primary key, and leaves SourceEnum unmapped.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.MeasurementType;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Measurements;
using ContractOne.Infra.BancoDeDados;
using System.Data.Odbc;
using MeasurementHist = ContractOne.Domain.Measurements.MeasurementHists.MeasurementHist;

namespace ContractOne.Infra.Measurements
{
    public class MeasurementHistRepository : BaseRepository<MeasurementHist>, IMeasurementHistRepository
    {
        #region CONSTRUTORES
        public MeasurementHistRepository(IConnectionControl connectionControl) : base(connectionControl)
        { }
        #endregion

        #region MÉTODOS EXECUÇÃO
        public void Add(MeasurementHist measurementHist)
        {
            Add(measurementHist, null);
        }
        /// <summary>
        /// Parameterless overload for the interface that returns every history row through the base
        /// GetAll.
        /// </summary>
        public List<MeasurementHist> GetAll()
        {
            return GetAll(null);
        }
        public MeasurementHist GetByKey(int id)
        {
            return GetRecordBy(x => x.Id == id, null);
        }
        public void Remove(MeasurementHist measurementHist)
        {
            // Argument order is reversed here: null first, then the entity.
            Remove(null, measurementHist);
        }
        public void Update(MeasurementHist measurementHist)
        {
            Update(measurementHist, null);
        }
        #endregion


        #region MAPEAMENTO
        protected override void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
        {
            string tableMeasurementHist = AddonHelper.AddonPrefix(nameof(MeasurementHist)); //Tabela do SQL
            // SourceEnum is ignored, so it is neither read from nor written to a column of the
            // history table.
            fluentMappingBuilder.Entity<MeasurementHist>()
                .HasIdentity(x => x.Id)
                .HasPrimaryKey(x => x.Id)
                .HasTableName(tableMeasurementHist)
                .Ignore(x => x.SourceEnum);

        }

        #endregion
    }
}
