/*
 * Stores contract lines in the logged company's database and computes per-contract figures over
 * them. Each method hands _loggedCompany.CompanyDb to a base repository helper, and each sum,
 * balance lookup or next line number runs as a single query. SaveUserFields is the one method that
 * runs caller-built SQL instead of a LINQ query.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Linq2Db.Contracts
{
    public class ContractLineRepository : BaseRepository<ContractLine>,IContractLineRepository
    {
        private readonly ILoggedCompany _loggedCompany;

        public ContractLineRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        public ContractLine Get(int id)
        {
            return GetSimpleBy(_loggedCompany.CompanyDb, x => x.Id == id
            );
        }

        public void Add(ContractLine contractLine)
        {
            Add(_loggedCompany.CompanyDb, contractLine
            );
        }

        public void Update(ContractLine contractLine)
        {
            Update(_loggedCompany.CompanyDb, contractLine
            );
        }

        public void Remove(ContractLine contractLine)
        {
            Remove(_loggedCompany.CompanyDb, contractLine
            );
        }

        /// <summary>
        /// The highest line number of the contract plus one.
        /// </summary>
        public int GetNewSequence(int contractId)
        {
            // The cast to int? lets Max yield null for a contract with no lines, which ?? turns
            // into 0, so the first line gets 1; lines numbered 1, 2 and 5 give 6.
            return ExecuteWithTable(_loggedCompany.CompanyDb, table => (table.Where(x => x.ContractId == contractId).Max(x => (int?)x.LineNum) ?? 0) + 1);
        }

        /// <summary>
        /// Runs the given SQL text as it stands (built by UserFieldDExtension.BuildUpdateQuery).
        /// </summary>
        public void SaveUserFields(string query)
        {
            Execute(_loggedCompany.CompanyDb, db => db.Execute(query));
        }
        /// <summary>
        /// Total of LineTotalBalance over all lines of the contract, computed by the database as
        /// one SUM.
        /// </summary>
        public decimal GetContractLinesSum(int contractId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                var sum = GetTable<ContractLine>(db).Where(c => c.ContractId == contractId).Sum(c=> c.LineTotalBalance);

                return sum;
            });
        }
        /// <summary>
        /// Same shape as GetContractLinesSum, but it adds up InicialBalance instead.
        /// </summary>
        public decimal GetInicialBalanceSumFromLines(int contractId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                var sum = GetTable<ContractLine>(db).Where(c => c.ContractId==contractId).Sum(c => c.InicialBalance);

                return sum;
            });
        }

        /// <summary>
        /// Looks the line up by its own Id, not by contract; FirstOrDefault gives 0 when no line
        /// has that Id.
        /// </summary>
        public decimal GetContractLineQuantityBalance(int contractLineId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                var sum = GetTable<ContractLine>(db).Where(c => c.Id == contractLineId).Select(c=> c.QuantityBalance).FirstOrDefault();

                return sum;
            });
        }

        public List<ContractLine> GetAllContractLinesLikendContract(int id)
        {
            return GetBy(_loggedCompany.CompanyDb, x => x.ContractId == id
            );
        }

        /// <summary>
        /// Delegates to GetAllContractLinesLikendContract, so both names return the same list for
        /// the same contract id.
        /// </summary>
        public List<ContractLine> GetAllContractLinesByContractId(int contractId)
        {
            return GetAllContractLinesLikendContract(contractId);
        }

        /// <summary>
        /// Adds no mappings of its own.
        /// </summary>
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder) {}
    }
}
