using ContractOne.Domain;
using ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.DomainMeasurements
{
    /// <summary>
    /// The taxes of the domain layer's measurement lines (mapped by the attributes of MeasurementLineTax), for the
    /// domain's repository interface in ContractOne.Domain.Measurements.
    /// </summary>
    public class MeasurementLineTaxRepository : BaseRepository<MeasurementLineTax>, ContractOne.Domain.Measurements.IMeasurementLineTaxRepository
    {
        public MeasurementLineTaxRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public void Add(MeasurementLineTax measurementLineTax) => Add(measurementLineTax, null);

        public void Update(MeasurementLineTax measurementLineTax) => Update(measurementLineTax, null);

        public void Remove(MeasurementLineTax measurementLineTax) => Remove(null, measurementLineTax);

        public MeasurementLineTax GetByKey(int id) => GetRecordBy(x => x.Id == id);

        public List<MeasurementLineTax> GetByMeasurementLineId(int measurementLineId)
            => GetListBy(MeasurementLineTaxFilter.GetbyMeasurementLineId(measurementLineId));

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
