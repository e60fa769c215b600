/*
 * Reads and changes contracts in the logged company's database, and builds what a contract listing
 * needs: pages of rows, page counts, and tallies by status and type. Simple lookups forward to
 * base helpers. Paged lists go through GetPage and page counts through CountPages, and each pair
 * is given the same filter expression, so a list and its page count agree. BySearch turns free
 * search text into such a filter. The joins to statuses, types and line balances use the table
 * names registered in DefineStructure.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts;
using System.Linq.Expressions;
using ContractOne.Domain.Contracts.Classifications;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.ContractLineBalances;
using ContractOne.Domain.Contracts.ContractsStatus;
using ContractOne.Domain.Contracts.ContractTypes;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Linq2Db.Contracts
{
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
        /// Returns the contracts whose Id is in the list; ids with no matching contract are simply
        /// absent from the result.
        /// </summary>
        public List<Contract> GetAllContractsError(List<int> contracErro)
        {
            return GetBy(_loggedCompany.CompanyDb, x => contracErro.Contains(x.Id));
        }
        /// <summary>
        /// True when no line of the contract matches ContractLineFilter.HasBalance, so a contract
        /// with no lines at all also counts as finalized.
        /// </summary>
        public bool AllLinesFinalized(int contractId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                return !GetTable<ContractLine>(db)
                    .Any(ContractLineFilter.HasBalance(contractId));
            });
        }

        /// <summary>
        /// Same result as GetAllContracts; both call GetAll on the company database.
        /// </summary>
        public List<Contract> All() => GetAll(_loggedCompany.CompanyDb);

        public void Remove(Contract contract) => Remove(_loggedCompany.CompanyDb, contract);

        /// <summary>
        /// Exact equality on AlternateNumber; every matching contract is returned.
        /// </summary>
        public List<Contract> GetByAlternateNumber(string alternateNumber)
            => GetBy(_loggedCompany.CompanyDb, x => x.AlternateNumber == alternateNumber);

        /// <summary>
        /// The contract with the highest Id; null when there is none.
        /// </summary>
        public LastContractDto GetLastContractId()
        {
            // Sorting by Id descending and taking the first row fetches only the Id and
            // AlternateNumber of the contract with the highest Id.
            return ExecuteWithTable(_loggedCompany.CompanyDb, table => table
                .OrderByDescending(x => x.Id)
                .Select(x => new LastContractDto { Id = x.Id, AlternativeNumber = x.AlternateNumber })
                .FirstOrDefault());
        }

        /// <summary>
        /// True when the contract is active.
        /// </summary>
        public bool CheckContracStatusId(int contractId)
        {
            // The enum is cast to int once, outside the expression, so the query compares
            // ContractStatusId with a plain number.
            var active = (int)ContractStatusEnum.Active;
            return ExecuteWithTable(_loggedCompany.CompanyDb, table => table.Any(x => x.Id == contractId && x.ContractStatusId == active));
        }

        /// <summary>
        /// The amount taken out of the balances of the contract's lines (ContractLineBalance.AmountOut).
        /// </summary>
        public decimal GetDownloadedFinancialBalanceOfContract(int contractId)
        {
            // Balances are inner-joined to lines, so a balance whose line is missing is ignored;
            // the cast to decimal? lets Sum yield null when no balance joins, and ?? turns that
            // into 0.
            return Execute(_loggedCompany.CompanyDb, db =>
                (from balance in GetTable<ContractLineBalance>(db)
                 join line in GetTable<ContractLine>(db) on balance.ContractLineId equals line.Id
                 where line.ContractId == contractId
                 select (decimal?)balance.AmountOut).Sum() ?? 0m);
        }

        /// <summary>
        /// The contracts with their classification's name and the billing types of their lines.
        /// </summary>
        public List<ContractViewModel> GetContractAndItens()
        {
            // Builds the list in two queries inside one Execute: first the contracts with their
            // classification, then the billing types of their lines.
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                // The left join through DefaultIfEmpty keeps contracts without a classification;
                // their ClassificationName is null.
                var contracts = (from contract in GetTable(db)
                                 join classification in GetTable<Classification>(db) on contract.ClassificationId equals classification.Id into classifications
                                 from classification in classifications.DefaultIfEmpty()
                                 select new { contract, ClassificationName = classification.Name }).ToList();
                var ids = contracts.Select(c => c.contract.Id).ToList();
                // Only ContractId and BillingType are fetched, for the ids loaded above; ToLookup
                // then groups them in memory by contract.
                var billingTypes = GetTable<ContractLine>(db)
                    .Where(line => ids.Contains(line.ContractId))
                    .Select(line => new { line.ContractId, line.BillingType })
                    .ToList()
                    .ToLookup(line => line.ContractId, line => line.BillingType);

                // Indexing a lookup with a missing key gives an empty sequence, so a contract with
                // no lines gets an empty BillingType list; Distinct turns billing types A, A, B
                // into A, B.
                return contracts.Select(c => new ContractViewModel
                {
                    Id = c.contract.Id,
                    CardName = c.contract.CardName,
                    DateAdd = c.contract.DateAdd,
                    ProjectId = c.contract.ProjectId,
                    ApprovalBy = c.contract.ApprovalBy,
                    ContractStatusId = c.contract.ContractStatusId,
                    ClassificationId = c.contract.ClassificationId,
                    ClassificationName = c.ClassificationName,
                    DateStart = c.contract.DateStart,
                    DateEnd = c.contract.DateEnd,
                    DocTotal = c.contract.DocTotal,
                    BillingType = billingTypes[c.contract.Id].Distinct().ToList(),
                    CompanyId = c.contract.CompanyId,
                    Currency = c.contract.Currency,
                    ContractTypeId = c.contract.ContractTypeId,
                    AlternateNumber = c.contract.AlternateNumber,
                    CardFName = c.contract.CardFName,
                    DateConclusion = c.contract.DateConclusion,
                    MeasurementTotal = c.contract.MeasurementTotal,
                    Balance = c.contract.Balance,
                    AdditiveTotal = c.contract.AdditiveTotal,
                    TaxTotal = c.contract.TaxTotal,
                    Comments = c.contract.Comments,
                    EngineerId = c.contract.EngineerId,
                    CurrentValue = c.contract.CurrentValue,
                    OcrCode = c.contract.OcrCode,
                    OcrCode2 = c.contract.OcrCode2,
                    OcrCode3 = c.contract.OcrCode3,
                    OcrCode4 = c.contract.OcrCode4,
                    OcrCode5 = c.contract.OcrCode5
                }).ToList();
            });
        }

        /// <summary>
        /// Rows in one page of the contract lists.
        /// </summary>
        private const int QuantityRowsDefined = 6;

        /// <summary>
        /// skip is a row offset passed straight to GetPage, not a page number.
        /// </summary>
        public List<Contract> GetByStatusIdWithPagination(List<int> status, int skip)
            => GetPage(x => status.Contains(x.ContractStatusId), skip);

        public List<Contract> GetByTypeIdWithPagination(List<int> type, int skip)
            => GetPage(x => type.Contains(x.ContractTypeId), skip);

        /// <summary>
        /// A contract must match both lists: its status must be in status and its type in type.
        /// </summary>
        public List<Contract> GetByStatusIdAndTypeId(List<int> status, List<int> type, int skip)
            => GetPage(x => status.Contains(x.ContractStatusId) && type.Contains(x.ContractTypeId), skip);

        /// <summary>
        /// code is matched against the contract Id (when it is a number) and the alternative number.
        /// </summary>
        public List<Contract> GetByContractIdOrAlternativeNumber(string code, int skip)
            => GetPage(BySearch(code), skip);

        /// <summary>
        /// x =&gt; true counts every contract.
        /// </summary>
        public int GetAllContractPages() => CountPages(x => true);

        public int GetAllPagesByStatus(List<int> status) => CountPages(x => status.Contains(x.ContractStatusId));

        public int GetAllPagesByType(List<int> type) => CountPages(x => type.Contains(x.ContractTypeId));

        public int GetAllPagesByStatusAndTypeId(List<int> status, List<int> type)
            => CountPages(x => status.Contains(x.ContractStatusId) && type.Contains(x.ContractTypeId));

        /// <summary>
        /// Uses the same BySearch filter as GetByContractIdOrAlternativeNumber, so this page count
        /// fits that search.
        /// </summary>
        public int GetAllPagesBySearchFieldSearch(string value) => CountPages(BySearch(value));

        /// <summary>
        /// Counts by status, with the status description; only statuses that occur are listed.
        /// </summary>
        public List<ContractStatusViewModel> GetGroupingStatus()
        {
            // Contracts are grouped by status id and then left-joined to ContractStatus, so a
            // status id with no ContractStatus row still appears, with a null Description.
            return Execute(_loggedCompany.CompanyDb, db =>
                (from g in GetTable(db).GroupBy(x => x.ContractStatusId)
                 join s in GetTable<ContractStatus>(db) on g.Key equals s.ID into statuses
                 from s in statuses.DefaultIfEmpty()
                 select new ContractStatusViewModel { Code = g.Key, Description = s.Description, Quantity = g.Count() })
                .ToList());
        }

        /// <summary>
        /// Counts by type, with the type description; only types that occur are listed.
        /// </summary>
        public List<ContractTypeViewModel> GetTypesGrouping()
        {
            // Same as GetGroupingStatus, but grouped by ContractTypeId and described from
            // ContractType.
            return Execute(_loggedCompany.CompanyDb, db =>
                (from g in GetTable(db).GroupBy(x => x.ContractTypeId)
                 join t in GetTable<ContractType>(db) on g.Key equals t.ID into types
                 from t in types.DefaultIfEmpty()
                 select new ContractTypeViewModel { Code = g.Key, Description = t.Description, Quantity = g.Count() })
                .ToList());
        }

        /// <summary>
        /// int.TryParse runs once in memory before the query, and its outcome and the parsed id are
        /// captured as values. For example, "12" matches Id 12 or AlternateNumber "12"; "A-7" does
        /// not parse, so only AlternateNumber "A-7" matches.
        /// </summary>
        private static Expression<Func<Contract, bool>> BySearch(string value)
        {
            var isNumber = int.TryParse(value, out var id);
            return x => (isNumber && x.Id == id) || x.AlternateNumber == value;
        }

        /// <summary>
        /// Ordering by Id descending before Skip and Take keeps the pages in a fixed order, highest
        /// Id first. Page n, counted from 0, needs skip n × 6 and returns at most 6 rows.
        /// </summary>
        private List<Contract> GetPage(Expression<Func<Contract, bool>> filter, int skip)
        {
            return ExecuteWithTable(_loggedCompany.CompanyDb, table => table.Where(filter)
                .OrderByDescending(x => x.Id)
                .Skip(skip)
                .Take(QuantityRowsDefined)
                .ToList());
        }

        /// <summary>
        /// Pages of QuantityRowsDefined rows, a partly filled last page counting as one.
        /// </summary>
        private int CountPages(Expression<Func<Contract, bool>> filter)
        {
            // The database applies the filter and returns only the count.
            var count = ExecuteWithTable(_loggedCompany.CompanyDb, table => table.Count(filter));
            // Integer ceiling division: a count of 0 gives 0 pages, 6 gives 1, and 7 gives (7 + 5)
            // / 6 = 2.
            return (count + QuantityRowsDefined - 1) / QuantityRowsDefined;
        }

        /// <summary>
        /// Registers prefixed table names for ContractStatus, ContractType and ContractLineBalance,
        /// the entities joined by the grouping and balance queries; Contract itself gets no extra
        /// mapping here.
        /// </summary>
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
            fluentMappingBuilder.Entity<ContractStatus>().HasTableName(ContractOne.Domain.Prefix.DefaultTableName("ContractStatus"));
            fluentMappingBuilder.Entity<ContractType>().HasTableName(ContractOne.Domain.Prefix.DefaultTableName("ContractType"));
            fluentMappingBuilder.Entity<ContractLineBalance>().HasTableName(ContractOne.Domain.Prefix.DefaultTableName("ContractLineBalance"));
        }
    }
}
