/*
 * Data access for ContractRepresentative: additions, removals and updates go straight to
 * BaseRepository, while reads select by ContractId, either the full list or only the first row.
 * DefineMappingScheme adds no fluent mapping for the entity.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractRepresentatives;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;
using ContractRepresentative = ContractOne.Domain.Contracts.ContractRepresentatives.ContractRepresentative;

namespace ContractOne.Infra.Contracts.ContractRepresentatives
{
    public class ContractRepresentativeRepository : BaseRepository<ContractRepresentative>, IContractRepresentativeRepository
    {
        public ContractRepresentativeRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public void Add(ContractRepresentative contractRepresentative)
        {
            base.Add(contractRepresentative, null);
        }

        public List<ContractRepresentative> GetAllContractRepresentativesByContractId(int contractId)
        {
            // Returns every representative whose ContractId matches; GetByContractId applies the
            // same filter but keeps a single row.
            return GetListBy(x => x.ContractId == contractId);
        }

        /// <summary>
        /// The contract's first representative (lowest Id), or null when it has none.
        /// </summary>
        public ContractRepresentative GetByContractId(int contractId)
        {
            // Ordering by Id before FirstOrDefault gives the same pick on every call when a
            // contract has several representatives; the query runs on the db that Get passes in.
            return Get(db => GetTable(db).Where(c => c.ContractId == contractId).OrderBy(c => c.Id).FirstOrDefault());
        }

        public void Remove(ContractRepresentative contractRepresentative)
        {
            base.Remove(null, contractRepresentative);
        }

        public void Update(ContractRepresentative contractRepresentative)
        {
            base.Update(contractRepresentative, null);
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
