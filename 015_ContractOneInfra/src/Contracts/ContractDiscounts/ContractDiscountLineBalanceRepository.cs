/*
 * Manages balance rows for contract discount lines through the shared base repository. Writes
 * forward to base overloads with a null companion argument. Reads fetch either one balance by its
 * id or all balances of a discount line. The fluent mapping gives the entity a prefixed table name
 * and an identity Id key, and leaves BaseTypeEnum unmapped.
 */
using System.Collections.Generic;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.ContractDiscounts
{
    public class ContractDiscountLineBalanceRepository : BaseRepository<Domain.Contracts.ContractDiscounts.ContractDiscountLineBalance>, Domain.Contracts.ContractDiscounts.IContractDiscountLineBalanceRepository
    {
        public ContractDiscountLineBalanceRepository(Domain.IConnectionControl connectionControl) : base(connectionControl) { }

        public void Add(Domain.Contracts.ContractDiscounts.ContractDiscountLineBalance contractDiscountLineBalance)
        {
            Add(contractDiscountLineBalance, null);
        }

        public List<Domain.Contracts.ContractDiscounts.ContractDiscountLineBalance> GetByDiscountLineId(int contractDiscountLineId)
        {
            // A discount line can hold many balance rows, so every row for that line id comes
            // back.
            return GetListBy(x => x.ContractDiscountLineId == contractDiscountLineId);
        }

        public Domain.Contracts.ContractDiscounts.ContractDiscountLineBalance GetByKey(int id)
        {
            return GetRecordBy(x => x.Id == id);
        }

        public void Remove(Domain.Contracts.ContractDiscounts.ContractDiscountLineBalance contractDiscountLineBalance)
        {
            // As in the other repositories, null goes first and the entity second for Remove,
            // unlike Add and Update.
            Remove(null, contractDiscountLineBalance);
        }

        public void Update(Domain.Contracts.ContractDiscounts.ContractDiscountLineBalance contractDiscountLineBalance)
        {
            Update(contractDiscountLineBalance, null);
        }

        protected override void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
        {
            var tableName = Domain.Helper.AddonHelper.AddonPrefix("ContractDiscountLineBalance");
            // Id is an identity primary key, so inserts let the database assign it. BaseTypeEnum
            // is ignored, so Add and Update never store its value and reads never fill it from a
            // column.
            fluentMappingBuilder.Entity<Domain.Contracts.ContractDiscounts.ContractDiscountLineBalance>()
                                .HasTableName(tableName)
                                .HasPrimaryKey(x => x.Id)
                                .HasIdentity(x => x.Id)
                                .Ignore(x => x.BaseTypeEnum);
        }
    }
}
