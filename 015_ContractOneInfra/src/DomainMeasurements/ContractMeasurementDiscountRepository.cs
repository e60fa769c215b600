/*
 * Stores and reads a contract's measurement discount settings through the shared BaseRepository,
 * one row per ContractMeasurementDiscount in the add-on's prefixed table. Each public method
 * forwards to a base overload or to GetRecordBy with a predicate. These calls depend on the table
 * name, key and identity that DefineMappingScheme declares.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.MeasurementsDiscount;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.DomainMeasurements
{
    /// <summary>
    /// A contract's project and distribution rules for its measurement discounts
    /// (ContractOne.Domain.Contracts.ContractMeasurementDiscount).
    /// </summary>
    public class ContractMeasurementDiscountRepository : BaseRepository<ContractMeasurementDiscount>, IContractMeasurementDiscountRepository
    {
        public ContractMeasurementDiscountRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        /// <summary>
        /// Add and Update pass null as the second argument of the base overload, while Remove takes
        /// the entity as its second argument.
        /// </summary>
        public void Add(ContractMeasurementDiscount measurementDiscount) => Add(measurementDiscount, null);

        public void Update(ContractMeasurementDiscount measurementDiscount) => Update(measurementDiscount, null);

        public void Remove(ContractMeasurementDiscount measurementDiscount) => Remove(null, measurementDiscount);

        public ContractMeasurementDiscount GetByKey(int id) => GetRecordBy(x => x.Id == id);

        public List<ContractMeasurementDiscount> GetAll() => GetAll(null);

        /// <summary>
        /// Filters on ContractId, not on the key, and the mapping declares nothing unique about
        /// that column, so one matching record is returned for the contract.
        /// </summary>
        public ContractMeasurementDiscount GetMeasurementDiscount(int contractId) => GetRecordBy(x => x.ContractId == contractId);

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            // Id is both the key and an identity, so the database assigns it on insert.
            fluentMappingBuilder.Entity<ContractMeasurementDiscount>()
                .HasTableName("ContractMeasurementDiscount".AddonPrefix())
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);
        }
    }
}
