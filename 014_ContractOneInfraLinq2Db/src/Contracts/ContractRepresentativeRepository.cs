/*
 * Reads and maintains the representatives attached to contracts in the logged company's database.
 * The writes and the list lookup forward to the base repository with _loggedCompany.CompanyDb,
 * while GetByContractId runs its own query to pick a single representative.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.ContractRepresentatives;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;
using System.Linq;

namespace ContractOne.Infra.Linq2Db.Contracts
{
    public class ContractRepresentativeRepository : BaseRepository<ContractRepresentative>, IContractRepresentativeRepository
    {
        private readonly ILoggedCompany _loggedCompany;

        public ContractRepresentativeRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        /// <summary>
        /// When a contract has several representatives, the one with the lowest Id is returned;
        /// FirstOrDefault gives no representative when none matches.
        /// </summary>
        public ContractRepresentative GetByContractId(int contractId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                var representative = GetTable<ContractRepresentative>(db).Where(c => c.ContractId == contractId)
                    .OrderBy(c => c.Id)
                    .FirstOrDefault();

                return representative;
            });
        }

        /// <summary>
        /// Unlike GetByContractId, this returns every representative of the contract.
        /// </summary>
        public List<ContractRepresentative> GetAllContractRepresentativesByContractId(int contractId)
            => GetBy(_loggedCompany.CompanyDb, c => c.ContractId == contractId);

        public void Add(ContractRepresentative contractRepresentative) => Add(_loggedCompany.CompanyDb, contractRepresentative);

        public void Update(ContractRepresentative contractRepresentative) => Update(_loggedCompany.CompanyDb, contractRepresentative);

        public void Remove(ContractRepresentative contractRepresentative) => Remove(_loggedCompany.CompanyDb, contractRepresentative);

        /// <summary>
        /// Adds no mappings of its own.
        /// </summary>
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder) {}
    }
}
