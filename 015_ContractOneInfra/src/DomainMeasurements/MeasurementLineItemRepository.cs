/*
 * Persists the items of measurement lines, one row per MeasurementLineItem in the add-on's
 * prefixed table. Writes go to BaseRepository overloads. Reads go through GetRecordBy or GetListBy
 * predicates, which rely on the mapping declared in DefineMappingScheme.
 */
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Measurements;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.DomainMeasurements
{
    /// <summary>
    /// The items of the domain layer's measurement lines (ContractOne.Domain.Measurements.MeasurementLineItem).
    /// </summary>
    public class MeasurementLineItemRepository : BaseRepository<MeasurementLineItem>, IMeasurementLineItemRepository
    {
        public MeasurementLineItemRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public void Add(MeasurementLineItem measurementLineItem) => Add(measurementLineItem, null);

        public void Update(MeasurementLineItem measurementLineItem) => Update(measurementLineItem, null);

        public void Remove(MeasurementLineItem measurementLineItem) => Remove(null, measurementLineItem);

        public MeasurementLineItem GetByKey(int id) => GetRecordBy(x => x.Id == id);

        /// <summary>
        /// Collects all items of one measurement line; the mapping declares no association from
        /// line to items, so this filter is how a line's items are read.
        /// </summary>
        public List<MeasurementLineItem> GetByMeasurementLineId(int measurementLineId) => GetListBy(x => x.MeasurementLineId == measurementLineId);

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            // Id is both the key and an identity, so new items are numbered by the database on
            // insert.
            fluentMappingBuilder.Entity<MeasurementLineItem>()
                .HasTableName("MeasurementLineItem".AddonPrefix())
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);
        }
    }
}
