/*
 * Reads and writes contracts, the balances taken from their lines, and the paged lists and status
 * or type tallies shown for them. The paged list methods share GetPage, which orders by descending
 * Id and takes QuantityRowsDefined rows after skip. Each page-count method passes the same filter
 * to CountPages, so a list and its page count agree. Search by code builds its filter once in
 * BySearch and uses it for both the page and the count. The other queries join contract lines,
 * line balances, classifications, statuses and types inside one database context.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using System.Linq.Expressions;
using ContractOne.Domain.Contracts.Classifications;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.ContractLineBalances;
using ContractOne.Domain.Contracts.ContractsStatus;
using ContractOne.Domain.Contracts.ContractTypes;
using ContractOne.Domain.Enums;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.DomainContracts
{
    /// <summary>
    /// Contracts of the domain layer (ContractOne.Domain.Contracts.Contract) in the connected
    /// company database, on this project's BaseRepository.
    /// </summary>
    public class ContractRepository : BaseRepository<Contract>, IContractRepository
    {
        public ContractRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public Contract Get(int id)
        {
            return GetRecordBy(x => x.Id == id);
        }

        public List<Contract> GetByIds(IEnumerable<int> contractIds)
        {
            return GetListBy(ContractFilter.GetByIds(contractIds));
        }

        public void Add(Contract contract)
        {
            base.Add(contract);
        }

        public void Update(Contract contract)
        {
            base.Update(contract);
        }

        /// <summary>
        /// True when no line of the contract still has balance (ContractLineFilter.HasBalance); a
        /// contract with no lines counts as finalized.
        /// </summary>
        public bool AllLinesFinalized(int contractId)
        {
            // The check is a single existence query; no line rows are loaded. The negation turns
            // "some line still has balance" into "finalized".
            return Get(db => !GetTable<ContractLine>(db).Any(ContractLineFilter.HasBalance(contractId)));
        }

        public List<Contract> GetAllContracts()
        {
            // GetListBy with no filter returns every contract, and All below does the same.
            return GetListBy();
        }

        public List<Contract> GetAllContractsError(List<int> contracErro)
        {
            // The id list goes into the query as a membership test, so an empty list matches no
            // contract.
            return GetListBy(x => contracErro.Contains(x.Id));
        }

        public List<Contract> All() => GetListBy();

        public void Remove(Contract contract) => Remove(null, contract);

        public List<Contract> GetByAlternateNumber(string alternateNumber)
        {
            return GetListBy(x => x.AlternateNumber == alternateNumber);
        }

        /// <summary>
        /// The contract with the highest Id; null when there is none.
        /// </summary>
        public LastContractDto GetLastContractId()
        {
            // Only Id and AlternateNumber are selected. Descending order makes the first row the
            // one with the highest Id.
            return GetWithTable(table => table
                .OrderByDescending(x => x.Id)
                .Select(x => new LastContractDto { Id = x.Id, AlternativeNumber = x.AlternateNumber })
                .FirstOrDefault());
        }

        /// <summary>
        /// True when the contract is active.
        /// </summary>
        public bool CheckContracStatusId(int contractId)
        {
            // The Active enum value is cast to int because ContractStatusId holds the numeric
            // code.
            var active = (int)ContractStatusEnum.Active;
            return GetWithTable(table => table.Any(x => x.Id == contractId && x.ContractStatusId == active));
        }

        /// <summary>
        /// The amount taken out of the balances of the contract's lines (ContractLineBalance.AmountOut).
        /// </summary>
        public decimal GetDownloadedFinancialBalanceOfContract(int contractId)
        {
            // AmountOut is cast to nullable so that Sum gives null rather than failing when the
            // contract has no balance rows, and ?? turns that into 0. Balances of 100 and 50 give
            // 150.
            return Get(db =>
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
            return Get(db =>
            {
                // A left join on the classification: contracts without a matching classification
                // keep their row, with a null ClassificationName.
                var contracts = (from contract in GetTable(db)
                                 join classification in GetTable<Classification>(db) on contract.ClassificationId equals classification.Id into classifications
                                 from classification in classifications.DefaultIfEmpty()
                                 select new { contract, ClassificationName = classification.Name }).ToList();
                // The loaded contract ids restrict the second query to lines of these contracts
                // only.
                var ids = contracts.Select(c => c.contract.Id).ToList();
                // Billing types come from a second query and are grouped in memory into a lookup.
                // A contract with no lines gets an empty list, because a lookup returns an empty
                // sequence for a missing key.
                var billingTypes = GetTable<ContractLine>(db)
                    .Where(line => ids.Contains(line.ContractId))
                    .Select(line => new { line.ContractId, line.BillingType })
                    .ToList()
                    .ToLookup(line => line.ContractId, line => line.BillingType);

                // Each contract is copied into the view model field by field. BillingType is
                // de-duplicated, so lines billed A, B, A give the list A, B.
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
        /// skip counts rows, not pages. With pages of 6, the third page needs skip 12.
        /// </summary>
        public List<Contract> GetByStatusIdWithPagination(List<int> status, int skip)
            => GetPage(x => status.Contains(x.ContractStatusId), skip);

        public List<Contract> GetByTypeIdWithPagination(List<int> type, int skip)
            => GetPage(x => type.Contains(x.ContractTypeId), skip);

        /// <summary>
        /// Both lists must contain the contract's values; an empty status or type list yields no
        /// rows.
        /// </summary>
        public List<Contract> GetByStatusIdAndTypeId(List<int> status, List<int> type, int skip)
            => GetPage(x => status.Contains(x.ContractStatusId) && type.Contains(x.ContractTypeId), skip);

        /// <summary>
        /// code is matched against the contract Id (when it is a number) and the alternative number.
        /// </summary>
        public List<Contract> GetByContractIdOrAlternativeNumber(string code, int skip)
            => GetPage(BySearch(code), skip);

        /// <summary>
        /// The always-true filter counts every contract.
        /// </summary>
        public int GetAllContractPages() => CountPages(x => true);

        public int GetAllPagesByStatus(List<int> status) => CountPages(x => status.Contains(x.ContractStatusId));

        public int GetAllPagesByType(List<int> type) => CountPages(x => type.Contains(x.ContractTypeId));

        public int GetAllPagesByStatusAndTypeId(List<int> status, List<int> type)
            => CountPages(x => status.Contains(x.ContractStatusId) && type.Contains(x.ContractTypeId));

        /// <summary>
        /// Uses the same BySearch expression as GetByContractIdOrAlternativeNumber, so the page
        /// count matches the search results.
        /// </summary>
        public int GetAllPagesBySearchFieldSearch(string value) => CountPages(BySearch(value));

        /// <summary>
        /// Counts by status, with the status description; only statuses that occur are listed.
        /// </summary>
        public List<ContractStatusViewModel> GetGroupingStatus()
        {
            // Grouping happens in the database and the status table is left-joined, so a status id
            // with no description row still gets its count, with a null Description.
            return Get(db =>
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
            // Works like GetGroupingStatus, but groups by ContractTypeId and takes descriptions
            // from the type table.
            return Get(db =>
                (from g in GetTable(db).GroupBy(x => x.ContractTypeId)
                 join t in GetTable<ContractType>(db) on g.Key equals t.ID into types
                 from t in types.DefaultIfEmpty()
                 select new ContractTypeViewModel { Code = g.Key, Description = t.Description, Quantity = g.Count() })
                .ToList());
        }

        private static Expression<Func<Contract, bool>> BySearch(string value)
        {
            // For code "42" the filter matches Id 42 or AlternateNumber "42". For "A-7" TryParse
            // fails, isNumber is false, and only the alternate number is compared.
            var isNumber = int.TryParse(value, out var id);
            return x => (isNumber && x.Id == id) || x.AlternateNumber == value;
        }

        private List<Contract> GetPage(Expression<Func<Contract, bool>> filter, int skip)
        {
            // Descending Id puts the newest contracts on the first page. Skip is applied before
            // Take, so skip 6 returns rows 7 to 12.
            return GetWithTable(table => table.Where(filter)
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
            var count = GetWithTable(table => table.Count(filter));
            // Ceiling division: 13 rows give (13 + 5) / 6 = 3 pages, 12 rows give 2, and 0 rows
            // give 0.
            return (count + QuantityRowsDefined - 1) / QuantityRowsDefined;
        }

        /// <summary>
        /// No fluent mapping is added for Contract in this class.
        /// </summary>
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
