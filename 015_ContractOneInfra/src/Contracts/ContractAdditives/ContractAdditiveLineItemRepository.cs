/*
 * Stores item rows that belong to amendment lines, in a table whose base name is
 * ContractAdditiveItem rather than the entity name. ContractAdditiveLineRepository calls
 * GetAllContractAdditiveLinesItem with each line's Id to fill that line's LineItems.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Contracts.ContractAdditives
{
    public class ContractAdditiveLineItemRepository : BaseRepository<ContractAdditiveLineItem>, IContractAdditiveLineItemRepository
    {
        public ContractAdditiveLineItemRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public void Add(ContractAdditiveLineItem contractAdditiveLineItem)
        {
            Add(contractAdditiveLineItem, null);
        }

        /// <summary>
        /// Compares the argument with ContractLineId. An id that has no items yields an empty list.
        /// </summary>
        public List<ContractAdditiveLineItem> GetAllContractAdditiveLinesItem(int contractAdditiveLineId)
        {
            return GetListBy(x => x.ContractLineId == contractAdditiveLineId);
        }

        public void Remove(ContractAdditiveLineItem contractAdditiveLineItem)
        {
            Remove(null, contractAdditiveLineItem);
        }

        public void Update(ContractAdditiveLineItem contractAdditiveLineItem)
        {
            Update(contractAdditiveLineItem, null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            // The prefixed name comes from the literal ContractAdditiveItem, so renaming the
            // entity class leaves the table name unchanged.
            var tableName = AddonHelper.AddonPrefix("ContractAdditiveItem");

            fluentMappingBuilder
                .Entity<ContractAdditiveLineItem>()
                .HasTableName(tableName)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id);
        }
    }
}
