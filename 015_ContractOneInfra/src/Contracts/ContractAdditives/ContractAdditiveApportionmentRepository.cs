/*
 * Stores and reads contract additive apportionment rows, each tied to a contract additive line,
 * through the shared base repository. Writes forward to base overloads with a null companion
 * argument. The read returns every row for a line as a list. The fluent mapping gives the entity a
 * prefixed table name and a generated Id key.
 */
using System.Collections.Generic;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.ContractAdditives
{
    public class ContractAdditiveApportionmentRepository : BaseRepository<Domain.Contracts.ContractAdditives.ContractAdditiveApportionment>, Domain.Contracts.ContractAdditives.ContractAdditives.IContractAdditiveApportionmentRepository
    {
        public ContractAdditiveApportionmentRepository(Domain.IConnectionControl connectionControl) : base(connectionControl) { }

        public void Add(Domain.Contracts.ContractAdditives.ContractAdditiveApportionment contractAdditiveApportionment)
        {
            Add(contractAdditiveApportionment, null);
        }

        public List<Domain.Contracts.ContractAdditives.ContractAdditiveApportionment> GetAllContractAdditiveApportionments(int contractAdditiveLineId)
        {
            // One additive line can carry several apportionments, so every matching row comes back
            // rather than a single record.
            return GetListBy(x => x.ContractAdditiveLineId == contractAdditiveLineId);
        }

        public void Remove(Domain.Contracts.ContractAdditives.ContractAdditiveApportionment contractAdditiveApportionment)
        {
            Remove(null, contractAdditiveApportionment);
        }

        public void Update(Domain.Contracts.ContractAdditives.ContractAdditiveApportionment contractAdditiveApportionment)
        {
            Update(contractAdditiveApportionment, null);
        }

        protected override void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
        {
            // The physical table name comes from the add-on prefix helper applied to
            // "ContractAdditiveApportionment", so renaming the class does not rename the table.
            var tableName = Domain.Helper.AddonHelper.AddonPrefix("ContractAdditiveApportionment");
            // Marking Id as both primary key and identity makes linq2db leave it out of inserts so
            // the database assigns it. Updates and removes then locate rows by that key.
            fluentMappingBuilder.Entity<Domain.Contracts.ContractAdditives.ContractAdditiveApportionment>()
                                .HasTableName(tableName)
                                .HasPrimaryKey(x => x.Id)
                                .HasIdentity(x => x.Id);
        }
    }
}
