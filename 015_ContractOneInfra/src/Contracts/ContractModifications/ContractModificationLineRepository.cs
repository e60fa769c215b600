/*
 * Repository for ContractModificationLine rows: each public method forwards to BaseRepository, and
 * DefineMappingScheme tells LinqToDB the table, key, identity and ignored property used by those
 * calls.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractModification;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Contracts.ContractModifications
{
    public class ContractModificationLineRepository : BaseRepository<ContractModificationLine>, IContractModificationLineRepository
    {
        public ContractModificationLineRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public int Add(ContractModificationLine ContractModification)
        {
            return base.Add(ContractModification, null);
        }

        public IEnumerable<ContractModificationLine> GetAll()
        {
            return base.GetAll(null);
        }

        public List<ContractModificationLine> GetAllContractModificationByContractId(int contractId)
        {
            // Filters on ContractModificationId, not on a contract's own Id, so a row matches when
            // that column equals the argument.
            return base.GetListBy(x => x.ContractModificationId == contractId);
        }
        public ContractModificationLine GetByKey(int id)
        {
            return base.GetRecordBy(x => x.Id == id);
        }

        public void Remove(ContractModificationLine ContractModification)
        {
            base.Remove(null, ContractModification);
        }

        public void Update(ContractModificationLine ContractModification)
        {
            base.Update(ContractModification, null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
            // The table name is AddonHelper.AddonPrefix applied to the type name
            // "ContractModificationLine".
            var tableName = AddonHelper.AddonPrefix(nameof(ContractModificationLine));
            fluentMappingBuilder
                .Entity<ContractModificationLine>()
                .HasTableName(tableName)
                .HasPrimaryKey(x => x.Id)
                .HasIdentity(x => x.Id)
                .Ignore(x => x.PlaceEnum);
        }

        public int CountBy(int Id)
        {
            // Id is the mapped primary key, so the count is either 0 or 1 and works as an
            // existence check.
            return GetWithTable(tabela => tabela.Count(x => x.Id == Id));
        }
    }
}
