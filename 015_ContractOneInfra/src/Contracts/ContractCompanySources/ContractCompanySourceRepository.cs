/*
 * Gives query access to contract company source rows. Its one query returns every row whose
 * contract id matches, and it declares no add, update or remove wrappers of its own. The fluent
 * mapping names the table through the add-on prefix helper and marks Id as an identity primary
 * key.
 */
using System.Collections.Generic;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.ContractCompanySources
{
    public class ContractCompanySourceRepository : BaseRepository<Domain.Contracts.ContractCompanySources.ContractCompanySource>, Domain.Contracts.ContractCompanySources.IContractCompanySourceRepository
    {
        public ContractCompanySourceRepository(Domain.IConnectionControl connectionControl) : base(connectionControl) { }

        public List<Domain.Contracts.ContractCompanySources.ContractCompanySource> GetByContractId(int contractId)
        {
            // A contract can have several company sources, so the result is a list of all rows for
            // that contract id.
            return GetListBy(x => x.ContractId == contractId);
        }

        protected override void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
        {
            var tableName = Domain.Helper.AddonHelper.AddonPrefix("ContractCompanySource");
            fluentMappingBuilder.Entity<Domain.Contracts.ContractCompanySources.ContractCompanySource>()
                                .HasTableName(tableName)
                                .HasPrimaryKey(x => x.Id)
                                .HasIdentity(x => x.Id);
        }
    }
}
