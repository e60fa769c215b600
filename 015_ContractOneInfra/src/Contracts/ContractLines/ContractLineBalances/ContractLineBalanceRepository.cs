/*
 * Stores and reads contract line balances, mixing the base repository's typed helpers (Add,
 * Update, Remove, GetAll, GetListBy) with raw SQL against IV_C1_ContractLineBalance. Each public
 * single-argument method forwards to a base overload with an extra null argument.
 * DefineMappingScheme ties the entity to the add-on prefixed table, makes Id a database-generated
 * key and leaves BaseTypeEnum unmapped. The Id ordering in GetLastLineBalance depends on that
 * generated key.
 */
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Contracts.ContractLines.ContractLineBalances;
using LinqToDB.Mapping;
using ContractOne.Infra.BancoDeDados;
using System.Linq.Expressions;
using ContractOne.Domain.Extensions;
using System.Collections.Generic;
using LinqToDB.Data;
using System.Linq;

namespace ContractOne.Infra.Contracts.ContractLines.ContractLineBalances
{
    public class ContractLineBalanceRepository : BaseRepository<ContractLineBalance>, IContractLineBalanceRepository
    {
        public ContractLineBalanceRepository(IConnectionControl connectionControl) : base(connectionControl) { }

        public void Add(ContractLineBalance contractLineBalance)
        {
            this.Add(contractLineBalance, null);
        }

        public List<ContractLineBalance> GetAll()
        {
            return this.GetAll(null);
        }

        public List<ContractLineBalance> GetAllByContractLineId(int contractLineId)
        {
            // Filters on ContractLineId through a lambda passed to the base helper instead of a
            // SQL string.
            return this.GetListBy(x => x.ContractLineId == contractLineId, null);
        }

        public ContractLineBalance GetLastLineBalance(int contractId)
        {
            // The contractId argument is compared with ContractLineId. Because Id is an identity
            // column, ordering by Id descending picks the most recently inserted balance for that
            // value.
            string queryString = $@"
                SELECT TOP 1 * FROM [IV_C1_ContractLineBalance] 
                    AS [T0] WHERE [T0].[ContractLineId] = {contractId} 
                        ORDER BY [T0].[Id] DESC
            ".ToSQLAnsi();
            // FirstOrDefault yields null when no balance row matches, so callers must handle null.
            return this.Get(db => db.Query<ContractLineBalance>(queryString).FirstOrDefault(), null);
        }

        public void Remove(ContractLineBalance contractLineBalance)
        {
            // Passes null as the first argument, the reverse of the argument order that Add and
            // Update use.
            this.Remove(null, contractLineBalance);
        }

        public void Update(ContractLineBalance contractLineBalance)
        {
            this.Update(contractLineBalance, null);
        }

        public List<ContractLineBalance> GetContracLineBalances(int contractId)
        {
            // Joins to IV_C1_ContractLine so the filter applies to the contract that owns each
            // line, returning the balances of every line in that contract.
            return this.Get<List<ContractLineBalance>>(db => db.Query<ContractLineBalance>(($"SELECT * FROM [IV_C1_ContractLineBalance] T0 " +
                                                                                                          $" INNER JOIN [IV_C1_ContractLine] T1 " +
                                                                                                          $" ON	[T1].[Id] =[T0].[ContractLineId] WHERE ([T1].[ContractId] = {contractId} )").ToSQLAnsi()).ToList(), null);
        }


        public List<ContractLineBalance> GetContracLineBalancesByContractLineId(int contractLineId)
        {
            // Raw-SQL lookup by ContractLineId with no join; it returns an empty list when the
            // line has no balances.
            return this.Get<List<ContractLineBalance>>(db => db.Query<ContractLineBalance>(($"SELECT * FROM [IV_C1_ContractLineBalance] T0 " +
                                                                                                          $" WHERE ([T0].[ContractLineId] = {contractLineId} )").ToSQLAnsi()).ToList(), null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            var tableName = AddonHelper.AddonPrefix("ContractLineBalance");
            // HasIdentity lets the database assign Id on insert, and Ignore keeps BaseTypeEnum out
            // of the column mapping, so reads and writes skip it.
            fluentMappingBuilder.Entity<ContractLineBalance>()
                .HasTableName(tableName)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.BaseTypeEnum);
        }
    }
}
