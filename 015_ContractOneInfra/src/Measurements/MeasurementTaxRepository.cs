/*
 * Persists measurement tax records through the shared base repository: each public method forwards
 * to a base overload with null as the extra argument. No fluent mapping is added, since
 * DefineMappingScheme is empty.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Measurements;
using ContractOne.Infra.BancoDeDados;
using System.Collections.Generic;
using System.Data.Odbc;
using MeasurementTax = ContractOne.Domain.Measurements.MeasurementTaxes.MeasurementTax;


namespace ContractOne.Infra.Measurements
{
    public class MeasurementTaxRepository : BaseRepository<MeasurementTax>, IMeasurementTaxRepository
    {
        #region CONSTRUTORES
        public MeasurementTaxRepository(IConnectionControl connectionControl) : base(connectionControl)
        { }
        #endregion

        #region MÉTODOS EXECUÇÃO
        public void Add(MeasurementTax measurementTax)
        {
            Add(measurementTax, null);
        }
        public MeasurementTax GetByKey(int id)
        {
            return GetRecordBy(x => x.Id == id, null);
        }
        public List<MeasurementTax> GetByMeasurementId(int measurementId)
        {
            // Filters on MeasurementId, returning the tax rows that belong to one measurement.
            return GetListBy(x => x.MeasurementId == measurementId, null);
        }
        public void Remove(MeasurementTax measurementTax)
        {
            // The base Remove takes the null argument before the entity, unlike Add and Update.
            Remove(null, measurementTax);
        }
        public void Update(MeasurementTax measurementTax)
        {
            Update(measurementTax, null);
        }
        #endregion

        #region MAPEAMENTO
        protected override void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
        {
        }
        #endregion

    }
}
