/*
 * Reads and writes contract line balances in the logged company's database. Every method passes
 * the injected company's CompanyDb to the base repository, so each call targets the database that
 * object reports at that moment. Lookups find one balance by id, the newest balance of a contract
 * line, or all balances of a contract through a join with contract lines.
 */
using ContractOne.Domain.Contracts.ContractLineBalances;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Contracts;

namespace ContractOne.Infra.Linq2Db.Contracts
{
    public class ContractLineBalanceRepository : BaseRepository<ContractLineBalance>, IContractLineBalanceRepository
    {
        private readonly ILoggedCompany _loggedCompany;

        public ContractLineBalanceRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        public ContractLineBalance Get(int id) => GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id);

        /// <summary>
        /// Takes the balance with the highest Id as the last one, and returns null when the line
        /// has no balances. For example, balances with ids 4 and 9 for the same line give the one
        /// with id 9.
        /// </summary>
        public ContractLineBalance GetLastByContractLine(int contractLineId)
        {
            return Execute(_loggedCompany.CompanyDb, db => GetTable<ContractLineBalance>(db)
                .Where(c => c.ContractLineId == contractLineId)
                .OrderByDescending(c => c.Id)
                .FirstOrDefault());
        }

        public List<ContractLineBalance> GetContracLineBalances(int contractId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                var contractLineBalances = GetTable<ContractLineBalance>(db);
                var contractLines = GetTable<ContractLine>(db);
                // An inner join on ContractLineId equal to the contract line's Id, filtered by
                // that line's ContractId. Balances whose line row is absent are dropped, and a
                // contract with no lines yields an empty list.
                return contractLineBalances.Join(contractLines, contractLineBalance => contractLineBalance.ContractLineId, contractLine => contractLine.Id, (contractLineBalance, contractLine) => new { contractLineBalance, contractLine })
                .Where(h => h.contractLine.ContractId == contractId)
                .Select(h => h.contractLineBalance)
                .ToList();
            });
        }

        public void Add(ContractLineBalance contractLineBalance) => Add(_loggedCompany.CompanyDb, contractLineBalance);

        public void Update(ContractLineBalance contractLineBalance) => Update(_loggedCompany.CompanyDb, contractLineBalance);

        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {

        }
    }
}
