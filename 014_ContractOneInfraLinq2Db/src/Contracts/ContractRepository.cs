using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Linq2Db.Contracts
{
    /// <summary>
    /// Repository for contracts in the logged company database.
    /// </summary>
    public class ContractRepository : BaseRepository<Contract>,IContractRepository
    {
        private readonly ILoggedCompany _loggedCompany;

        public ContractRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        public Contract Get(int id)
        {
            return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id
                );
        }
        /// <summary>
        /// The id filter is built by ContractFilter, so which ids match is decided there.
        /// </summary>
        public List<Contract> GetByIds(IEnumerable<int> contractIds)
        {
            return GetBy(_loggedCompany.CompanyDb, ContractFilter.GetByIds(contractIds)
            );
        }

        public void Add(Contract contract)
        {
            Add(_loggedCompany.CompanyDb, contract
                );
        }

        public void Update(Contract contract)
        {
            Update(_loggedCompany.CompanyDb, contract);
        }


        public List<Contract> GetAllContracts()
        {
            return GetAll(_loggedCompany.CompanyDb);
        }

        /// <summary>
        /// Loads only the contracts whose ids are in the given list; an empty list returns no
        /// contracts.
        /// </summary>
        public List<Contract> GetAllContractsError(List<int> contracErro)
        {
            return GetBy(_loggedCompany.CompanyDb, x => contracErro.Contains(x.Id));
        }
        /// <summary>
        /// True when no line of the contract still has balance according to
        /// ContractLineFilter.HasBalance; a contract with no lines therefore counts as finalized.
        /// </summary>
        public bool AllLinesFinalized(int contractId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                return !GetTable<ContractLine>(db)
                    .Any(ContractLineFilter.HasBalance(contractId));
            });
        }

        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder) {}
    }
}
