/*
 * Stores and queries contract discounts through the shared base repository. Writes forward to base
 * overloads with a null companion argument. Reads fetch one discount by id, through GetByKey or
 * its Get alias, or list the discounts of a contract that are already due. The fluent mapping sets
 * a prefixed table name and an identity Id key, and leaves TypeValueEnum unmapped.
 */
using System;
using System.Collections.Generic;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.ContractDiscounts
{
    public class ContractDiscountRepository : BaseRepository<Domain.Contracts.ContractDiscounts.ContractDiscount>, Domain.Contracts.ContractDiscounts.IContractDiscountRepository
    {
        public ContractDiscountRepository(Domain.IConnectionControl connectionControl) : base(connectionControl) { }

        public void Add(Domain.Contracts.ContractDiscounts.ContractDiscount contractDiscount)
        {
            Add(contractDiscount, null);
        }

        public List<Domain.Contracts.ContractDiscounts.ContractDiscount> GetAllContractDiscountsByContactId(int contractId)
        {
            // A discount of the contract is kept when it has no due date, or when its due date is
            // on or before the bound DateTimeHelper.LastHour derives from the local clock. For
            // example, a discount without a due date is always kept, while one due after that
            // bound is left out. Because DateTime.Now is read on every call, later calls can
            // return a longer list for the same contract.
            return GetListBy(x => x.ContractId == contractId && (x.DueDate == null || x.DueDate <= Domain.Helper.DateTimeHelper.LastHour(DateTime.Now)));
        }

        public Domain.Contracts.ContractDiscounts.ContractDiscount GetByKey(int id)
        {
            return GetRecordBy(x => x.Id == id);
        }

        /// <summary>
        /// Alias of GetByKey with an identical result.
        /// </summary>
        public Domain.Contracts.ContractDiscounts.ContractDiscount Get(int id) => GetByKey(id);

        public void Remove(Domain.Contracts.ContractDiscounts.ContractDiscount contractDiscount)
        {
            Remove(null, contractDiscount);
        }

        public void Update(Domain.Contracts.ContractDiscounts.ContractDiscount contractDiscount)
        {
            Update(contractDiscount, null);
        }


        protected override void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
        {
            var tableName = Domain.Helper.AddonHelper.AddonPrefix("ContractDiscount");
            // TypeValueEnum is excluded from the mapping, so it is neither written on insert or
            // update nor filled when rows are read.
            fluentMappingBuilder.Entity<Domain.Contracts.ContractDiscounts.ContractDiscount>()
                                .HasTableName(tableName)
                                .HasPrimaryKey(x => x.Id)
                                .HasIdentity(x => x.Id)
                                .Ignore(x => x.TypeValueEnum);
        }
    }
}
