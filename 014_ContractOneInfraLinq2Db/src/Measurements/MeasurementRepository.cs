/*
 * Answers measurement questions against the logged company's database: single rows, existence
 * checks, sums, paged lists, page counts and per-status counts. The paged and counting methods
 * each build a filter expression, often through ByStatus, and hand it to GetPage or CountPages.
 * Both of those use QuantityRowsDefined, so a list and its page count share one page size. Status
 * changes go through UpdateStatusByFilter as one set-based update, and DefineStructure maps the
 * status table that GetMeasurementStatus and GroupByStatus read.
 */
using System.Linq.Expressions;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.DTOs;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Measurements
{
    /// <summary>
    /// Measurement headers (IV_C1_Measurement) of the logged company's database; the lines are kept
    /// by their own repository.
    /// </summary>
    public class MeasurementRepository : BaseRepository<Measurement>, IMeasurementRepository
    {
        /// <summary>
        /// CompanyDb is read at each call and names the database every query in this class runs
        /// against.
        /// </summary>
        private readonly ILoggedCompany _loggedCompany;

        public MeasurementRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
            : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }

        public Measurement? Get(int id)
        {
            // The id predicate from MeasurementFilter is shared with GetStatus and
            // GetMeasurementById, so all three pick out a measurement the same way.
            return GetSimpleBy(_loggedCompany.CompanyDb, MeasurementFilter.GetById(id));
        }

        public List<Measurement> GetAll()
        {
            return GetAll(_loggedCompany.CompanyDb);
        }

        public List<Measurement> GetByContractId(int contractId)
        {
            return GetBy(_loggedCompany.CompanyDb, c => c.ContractId == contractId);
        }

        public void Add(Measurement measurement)
        {
            Add(_loggedCompany.CompanyDb, measurement);
        }

        public void Update(Measurement measurement)
        {
            Update(_loggedCompany.CompanyDb, measurement);
        }

        public void Remove(Measurement measurement)
        {
            Remove(_loggedCompany.CompanyDb, measurement);
        }

        /// <summary>
        /// Zero when the contract has no measurement yet.
        /// </summary>
        public int GetLongestSequence(int contractId)
        {
            // Casting to int? lets Max yield null when the contract has no rows instead of
            // failing, and ?? turns that null into 0. For example, sequences 1, 2 and 5 give 5.
            return Execute(_loggedCompany.CompanyDb, db => GetTable(db)
                .Where(c => c.ContractId == contractId)
                .Select(c => (int?)c.SequenceNumber)
                .Max() ?? 0);
        }

        /// <summary>
        /// True when any line of the contract is flagged as guaranteed.
        /// </summary>
        public bool IsGuaranteedCalculation(int contractId)
        {
            // This queries ContractLine rows, not measurements, so the answer does not depend on
            // whether any measurement exists yet.
            return Execute(_loggedCompany.CompanyDb, db => GetTable<ContractLine>(db)
                .Any(c => c.ContractId == contractId && c.Guaranteed));
        }

        public int GetStatus(int measurementId)
        {
            // FirstOrDefault on the projected status gives 0 when no measurement has the id.
            return Execute(_loggedCompany.CompanyDb, db => GetTable(db)
                .Where(MeasurementFilter.GetById(measurementId))
                .Select(MeasurementFilter.GetStatusField())
                .FirstOrDefault());
        }

        public List<MeasurementDocTotalDTO> GetMeasurementDocTotalsByContractId(int contractId)
        {
            // Only Id and DocTotal are projected, so the full headers are not loaded. A contract
            // with no measurements yields an empty list.
            return Execute(_loggedCompany.CompanyDb, db => GetTable(db)
                .Where(c => c.ContractId == contractId)
                .Select(c => new MeasurementDocTotalDTO { Id = c.Id, DocTotal = c.DocTotal })
                .ToList());
        }

        /// <summary>
        /// True when the contract has a measurement that is preliminary, pending correction, pending
        /// approval or approved.
        /// </summary>
        public bool CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(int contractId)
        {
            // The codes are cast to int before the query, so Contains compares StatusId against
            // plain integer values.
            var statuses = new[]
            {
                (int)MeasurementStatusEnum.PreliminaryMeasurment,
                (int)MeasurementStatusEnum.PendingCorrection,
                (int)MeasurementStatusEnum.PendingApproved,
                (int)MeasurementStatusEnum.Approved
            };

            return Execute(_loggedCompany.CompanyDb, db => GetTable(db)
                .Any(c => c.ContractId == contractId && statuses.Contains(c.StatusId)));
        }

        /// <summary>
        /// True when the contract has a measurement released for billing and its classification
        /// bills through the add-on (AllowBillingByC1).
        /// </summary>
        public bool HasMsrBillingAllowedWithAllowBillingByC1(int contractId)
        {
            // Inner joins drop a measurement whose contract or classification row is missing. Any
            // asks only whether at least one row exists.
            return Execute(_loggedCompany.CompanyDb, db =>
                (from msr in GetTable(db)
                 join cnt in GetTable<Contract>(db) on msr.ContractId equals cnt.Id
                 join cls in GetTable<Classification>(db) on cnt.ClassificationId equals cls.Id
                 where msr.ContractId == contractId
                       && msr.StatusId == (int)MeasurementStatusEnum.BillingAllowed
                       && cls.AllowBillingByC1
                 select msr.Id).Any());
        }

        public List<Measurement> GetMeasurementsByIds(IEnumerable<int> measurementIds)
        {
            // ToList fixes the ids once, so a lazy sequence is enumerated a single time before the
            // query is built.
            var ids = measurementIds.ToList();
            return GetBy(_loggedCompany.CompanyDb, c => ids.Contains(c.Id));
        }

        public int UpdateStatusByFilter(Expression<Func<Measurement, bool>> expression, MeasurementStatusEnum newStatus)
        {
            // One UPDATE sets StatusId on every row the expression matches, without loading
            // entities. The return value is the affected row count, e.g. 3 when three measurements
            // matched.
            return ExecuteWithTable(_loggedCompany.CompanyDb, table => table
                .Where(expression)
                .Set(c => c.StatusId, (int)newStatus)
                .Update());
        }

        /// <summary>
        /// Entry of the first purchase invoice (OPCH) one of whose lines is based on the purchase
        /// order; zero when there is none.
        /// </summary>
        public int GetPurchaseInvoiceLinkedToPurchaseOrder(int purchaseOrderDocEntry)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                // The Line mapping is set for purchase invoices on this connection before
                // GetTable<Line> is called, so the query reads invoice lines.
                Line.DefineMappingScheme(CreateMappingFromFluentMappingBuilder(_loggedCompany.CompanyDb, db), eDocObjectType.oPurchaseInvoices);

                // BaseType plus BaseEntry select lines copied from this particular purchase order;
                // lines based on other document types are ignored.
                return db.GetTable<Line>()
                    .Where(c => c.BaseType == (int)eDocObjectType.oPurchaseOrders && c.BaseEntry == purchaseOrderDocEntry)
                    .Select(c => c.DocEntry)
                    .FirstOrDefault();
            });
        }

        public bool ExistDefaultReasonLinkedToContractMeasurement(int defaultReasonId)
        {
            // The check spans the measurements of every contract, not just one.
            return ExecuteWithTable(_loggedCompany.CompanyDb, table => table.Any(c => c.DefaultReasonToCancel == defaultReasonId));
        }

        /// <summary>
        /// Rows in one page of the measurement lists.
        /// </summary>
        private const int QuantityRowsDefined = 6;

        /// <summary>
        /// The always-true filter lists every measurement; only the filter differs among the paged
        /// methods, while page size and ordering come from GetPage.
        /// </summary>
        public List<Measurement> GetAllWithPagination(int skip)
            => GetPage(m => true, skip);

        public List<Measurement> GetByContractIdWithPagination(int contractId, int skip)
            => GetPage(m => m.ContractId == contractId, skip);

        /// <summary>
        /// Here value matches the measurement Id or its SequenceNumber, but only within the given
        /// contract; GetByIdOrSequence matches on ContractId instead.
        /// </summary>
        public List<Measurement> GetMeasurementWithSelectedContractByIdOrSequence(int contractId, int value, int skip)
            => GetPage(m => m.ContractId == contractId && (m.Id == value || m.SequenceNumber == value), skip);

        /// <summary>
        /// value is matched against the measurement Id or its contract's Id.
        /// </summary>
        public List<Measurement> GetByIdOrSequence(int value, int skip)
            => GetPage(m => m.Id == value || m.ContractId == value, skip);

        /// <summary>
        /// Passing null for the purchase status list leaves StatusPurchaseOrderId unfiltered.
        /// </summary>
        public List<Measurement> GetByStatusWithPagination(List<int> status, int skip, int? contractId)
            => GetPage(ByStatus(status, null, contractId), skip);

        public List<Measurement> GetByPurchaseStatusWithPagination(List<int> status, int skip, int? contractId)
            => GetPage(ByStatus(null, status, contractId), skip);

        public List<Measurement> GetAllMeasurementsByStatusAndPurchaseStatus(List<int> status, List<int> purchaseStatus, int skip, int? contractId)
            => GetPage(ByStatus(status, purchaseStatus, contractId), skip);

        /// <summary>
        /// The page-count methods build the same filters as the matching list methods, so the
        /// counts line up with the pages returned.
        /// </summary>
        public int GetAllPagesToPagination() => CountPages(m => true);

        public int GetAllPagesToPaginationByContractId(int contractId) => CountPages(m => m.ContractId == contractId);

        public int GetAllMeasurementPagesBySelectedStatus(List<int> status, int? contractId)
            => CountPages(ByStatus(status, null, contractId));

        public int GetAllMeasurementPagesBySelectedPurchaseStatus(List<int> status, int? contractId)
            => CountPages(ByStatus(null, status, contractId));

        public int GetAllMeasurementPagesBySelectedStatusAndPurchaseStatus(List<int> status, List<int> purchaseStatus, int? contractId)
            => CountPages(ByStatus(status, purchaseStatus, contractId));

        /// <summary>
        /// The rows of the measurement status table (IV_C1_MeasurementStatus).
        /// </summary>
        public List<MeasurementStatus> GetMeasurementStatus()
        {
            // Ordering by ID keeps the list in the same order from call to call.
            return Execute(_loggedCompany.CompanyDb, db => GetTable<MeasurementStatus>(db).OrderBy(s => s.ID).ToList());
        }

        /// <summary>
        /// The always-true filter counts across all measurements; the ByContractId variants narrow
        /// the count to one contract.
        /// </summary>
        public List<MeasurementStatusViewModel> GetGroupingStatus() => GroupByStatus(m => true);

        public List<MeasurementStatusViewModel> GetGroupingStatusByContractId(int contractId) => GroupByStatus(m => m.ContractId == contractId);

        public List<MeasurementPurchaseStatusViewModel> GetGroupingPurchaseStatus() => GroupByPurchaseStatus(m => true);

        public List<MeasurementPurchaseStatusViewModel> GetGroupingPurchaseStatusByContractId(int contractId) => GroupByPurchaseStatus(m => m.ContractId == contractId);

        /// <summary>
        /// The header with its lines.
        /// </summary>
        public Measurement? GetMeasurementById(int id)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                // The header and its lines come from two queries on the same connection. Lines are
                // read only when the header exists, so a missing id returns null without a second
                // query.
                var measurement = GetTable(db).Where(MeasurementFilter.GetById(id)).FirstOrDefault();
                if (measurement != null)
                    measurement.Lines = GetTable<ContractOne.Domain.Measurements.MeasurementLines.MeasurementLine>(db).Where(l => l.MeasurementId == id).ToList();
                return measurement;
            });
        }

        /// <summary>
        /// The header only, its DateAdd without the time.
        /// </summary>
        public Measurement? GetByKeyWithoutlines(int id)
        {
            // Builds on Get, then drops the time of day: a DateAdd at 14:30 becomes 00:00 of the
            // same day.
            var measurement = Get(id);
            if (measurement != null) measurement.DateAdd = measurement.DateAdd.Date;
            return measurement;
        }

        /// <summary>
        /// The contract's measurements' document totals less their lines that are not deducted
        /// (calculation billing or line source 1, as MeasurementLineRepository.GetTotalToNotDeduceFromMsrLines).
        /// </summary>
        public decimal GetSumMeasurementedBy(int contractId)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                // Summing decimal? yields null when there are no rows; ?? 0m keeps the subtraction
                // defined.
                var docTotal = GetTable(db).Where(m => m.ContractId == contractId).Sum(m => (decimal?)m.DocTotal) ?? 0m;
                // The join ties each line to its header, so only this contract's lines count, and
                // a line meeting both conditions is subtracted once. For example, document totals
                // of 1000 with 150 in such lines return 850.
                var notDeducted = (from line in GetTable<ContractOne.Domain.Measurements.MeasurementLines.MeasurementLine>(db)
                                   join msr in GetTable(db) on line.MeasurementId equals msr.Id
                                   where msr.ContractId == contractId && (line.BillingType == (int)BillingTypeEnum.Calculation || line.MeasurementLineSource == (int)MeasurementLineSourceEnum.MeasurementLineLinked)
                                   select (decimal?)line.MeasurementTotal).Sum() ?? 0m;
                return docTotal - notDeducted;
            });
        }

        public bool IsExistCorrectionPendingMeasurement(int contractId)
        {
            // The status code is read into a local so the query compares against a plain integer.
            var pendingCorrection = (int)MeasurementStatusEnum.PendingCorrection;
            return ExecuteWithTable(_loggedCompany.CompanyDb, table => table.Any(m => m.ContractId == contractId && m.StatusId == pendingCorrection));
        }

        /// <summary>
        /// A null list adds no condition; an empty one matches nothing. A null contract searches
        /// every contract.
        /// </summary>
        private static Expression<Func<Measurement, bool>> ByStatus(List<int>? status, List<int>? purchaseStatus, int? contractId)
        {
            // Null inputs become bool flags, and the lists become empty rather than null, so the
            // lambda captures only non-null locals. For example, status [2,3], purchaseStatus null
            // and contractId 7 reduce to ContractId = 7 and StatusId in (2,3).
            var contract = contractId ?? 0;
            var anyContract = contractId == null;
            var anyStatus = status == null;
            var anyPurchaseStatus = purchaseStatus == null;
            var statuses = status ?? [];
            var purchaseStatuses = purchaseStatus ?? [];
            return m => (anyContract || m.ContractId == contract)
                        && (anyStatus || statuses.Contains(m.StatusId))
                        && (anyPurchaseStatus || purchaseStatuses.Contains(m.StatusPurchaseOrderId));
        }

        /// <summary>
        /// Ordering by Id descending before Skip gives a fixed, newest-first order for paging. skip
        /// counts rows, not pages, so the third page needs skip 12.
        /// </summary>
        private List<Measurement> GetPage(Expression<Func<Measurement, bool>> filter, int skip)
        {
            return ExecuteWithTable(_loggedCompany.CompanyDb, table => table.Where(filter)
                .OrderByDescending(m => m.Id)
                .Skip(skip)
                .Take(QuantityRowsDefined)
                .ToList());
        }

        /// <summary>
        /// Pages of QuantityRowsDefined rows, a partly filled last page counting as one.
        /// </summary>
        private int CountPages(Expression<Func<Measurement, bool>> filter)
        {
            // This is ceiling division: 13 rows give (13+5)/6 = 3 pages, 12 rows give 2, and 0
            // rows give 0.
            var count = ExecuteWithTable(_loggedCompany.CompanyDb, table => table.Count(filter));
            return (count + QuantityRowsDefined - 1) / QuantityRowsDefined;
        }

        /// <summary>
        /// Counts by status, with the status description; only statuses that occur are listed.
        /// </summary>
        private List<MeasurementStatusViewModel> GroupByStatus(Expression<Func<Measurement, bool>> filter)
        {
            // The left join keeps a status code that has no row in the status table; its
            // Description is then null.
            return Execute(_loggedCompany.CompanyDb, db =>
                (from g in GetTable<Measurement>(db).Where(filter).GroupBy(m => m.StatusId)
                 join s in GetTable<MeasurementStatus>(db) on g.Key equals s.ID into statuses
                 from s in statuses.DefaultIfEmpty()
                 select new MeasurementStatusViewModel { ID = g.Key, Description = s.Description, Quantity = g.Count() })
                .ToList());
        }

        private List<MeasurementPurchaseStatusViewModel> GroupByPurchaseStatus(Expression<Func<Measurement, bool>> filter)
        {
            // Unlike GroupByStatus, this joins no description table, so each entry carries only
            // the stored purchase status code and its count.
            return Execute(_loggedCompany.CompanyDb, db =>
                GetTable<Measurement>(db).Where(filter).GroupBy(m => m.StatusPurchaseOrderId)
                    .Select(g => new MeasurementPurchaseStatusViewModel { ID = g.Key, Quantity = g.Count() })
                    .ToList());
        }

        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
            // The table name is built by Prefix.DefaultTableName, the mapping that
            // GetMeasurementStatus and GroupByStatus rely on.
            fluentMappingBuilder.Entity<MeasurementStatus>().HasTableName(ContractOne.Domain.Prefix.DefaultTableName("MeasurementStatus"));
        }
    }
}
