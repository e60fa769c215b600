using System.Linq.Expressions;
using ContractOne.Common.Sbo.Documents;
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.DTOs;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.DomainMeasurements
{
    /// <summary>
    /// The domain layer's measurement headers (IV_C1_Measurement, mapped by the attributes of
    /// ContractOne.Domain.Measurements.Measurement) for the web API: the same queries as the add-on's
    /// repository in ContractOne.Infra.Linq2Db, on the web API's connection control.
    /// </summary>
    public class MeasurementRepository : BaseRepository<Measurement>, IMeasurementRepository
    {
        /// <summary>
        /// Rows in one page of the measurement lists.
        /// </summary>
        private const int QuantityRowsDefined = 6;

        public MeasurementRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        public Measurement? Get(int id) => GetRecordBy(MeasurementFilter.GetById(id));

        public List<Measurement> GetAll() => GetAll(null);

        public List<Measurement> GetByContractId(int contractId) => GetListBy(c => c.ContractId == contractId);

        /// <summary>
        /// The new id is written back to the measurement.
        /// </summary>
        public void Add(Measurement measurement) => Add(measurement, null);

        public void Update(Measurement measurement) => Update(measurement, null);

        public void Remove(Measurement measurement) => Remove(null, measurement);

        /// <summary>
        /// Zero when the contract has no measurement yet.
        /// </summary>
        public int GetLongestSequence(int contractId)
            => GetWithTable(table => table.Where(c => c.ContractId == contractId).Select(c => (int?)c.SequenceNumber).Max() ?? 0);

        /// <summary>
        /// True when any line of the contract is flagged as guaranteed.
        /// </summary>
        public bool IsGuaranteedCalculation(int contractId)
            => Get(db => GetTable<ContractLine>(db).Any(c => c.ContractId == contractId && c.Guaranteed));

        public int GetStatus(int measurementId)
            => GetWithTable(table => table.Where(MeasurementFilter.GetById(measurementId)).Select(MeasurementFilter.GetStatusField()).FirstOrDefault());

        public List<MeasurementDocTotalDTO> GetMeasurementDocTotalsByContractId(int contractId)
            => GetWithTable(table => table.Where(c => c.ContractId == contractId)
                .Select(c => new MeasurementDocTotalDTO { Id = c.Id, DocTotal = c.DocTotal }).ToList());

        /// <summary>
        /// True when the contract has a measurement that is preliminary, pending correction, pending
        /// approval or approved.
        /// </summary>
        public bool CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(int contractId)
        {
            var statuses = new[]
            {
                (int)MeasurementStatusEnum.PreliminaryMeasurment,
                (int)MeasurementStatusEnum.PendingCorrection,
                (int)MeasurementStatusEnum.PendingApproved,
                (int)MeasurementStatusEnum.Approved
            };

            return GetWithTable(table => table.Any(c => c.ContractId == contractId && statuses.Contains(c.StatusId)));
        }

        /// <summary>
        /// True when the contract has a measurement released for billing and its classification
        /// bills through the add-on (AllowBillingByC1).
        /// </summary>
        public bool HasMsrBillingAllowedWithAllowBillingByC1(int contractId)
            => Get(db => (from msr in GetTable(db)
                          join cnt in GetTable<Contract>(db) on msr.ContractId equals cnt.Id
                          join cls in GetTable<Classification>(db) on cnt.ClassificationId equals cls.Id
                          where msr.ContractId == contractId
                                && msr.StatusId == (int)MeasurementStatusEnum.BillingAllowed
                                && cls.AllowBillingByC1
                          select msr.Id).Any());

        public List<Measurement> GetMeasurementsByIds(IEnumerable<int> measurementIds)
        {
            var ids = measurementIds.ToList();
            return GetListBy(c => ids.Contains(c.Id));
        }

        public int UpdateStatusByFilter(Expression<Func<Measurement, bool>> expression, MeasurementStatusEnum newStatus)
            => GetWithTable(table => table.Where(expression).Set(c => c.StatusId, (int)newStatus).Update());

        /// <summary>
        /// Entry of the first purchase invoice (OPCH) one of whose lines is based on the purchase
        /// order; zero when there is none.
        /// </summary>
        public int GetPurchaseInvoiceLinkedToPurchaseOrder(int purchaseOrderDocEntry)
        {
            return Get(db =>
            {
                // Line is bound to the purchase invoice lines on this connection for this query.
                var mappingBuilder = new FluentMappingBuilder(new MappingSchema());
                Line.DefineMappingScheme(mappingBuilder, eDocObjectType.oPurchaseInvoices);
                db.AddMappingSchema(mappingBuilder.Build().MappingSchema);

                return db.GetTable<Line>()
                    .Where(c => c.BaseType == (int)eDocObjectType.oPurchaseOrders && c.BaseEntry == purchaseOrderDocEntry)
                    .Select(c => c.DocEntry)
                    .FirstOrDefault();
            });
        }

        public bool ExistDefaultReasonLinkedToContractMeasurement(int defaultReasonId)
            => GetWithTable(table => table.Any(c => c.DefaultReasonToCancel == defaultReasonId));

        public List<Measurement> GetAllWithPagination(int skip)
            => GetPage(m => true, skip);

        public List<Measurement> GetByContractIdWithPagination(int contractId, int skip)
            => GetPage(m => m.ContractId == contractId, skip);

        public List<Measurement> GetMeasurementWithSelectedContractByIdOrSequence(int contractId, int value, int skip)
            => GetPage(m => m.ContractId == contractId && (m.Id == value || m.SequenceNumber == value), skip);

        /// <summary>
        /// value is matched against the measurement Id or its contract's Id.
        /// </summary>
        public List<Measurement> GetByIdOrSequence(int value, int skip)
            => GetPage(m => m.Id == value || m.ContractId == value, skip);

        public List<Measurement> GetByStatusWithPagination(List<int> status, int skip, int? contractId)
            => GetPage(ByStatus(status, null, contractId), skip);

        public List<Measurement> GetByPurchaseStatusWithPagination(List<int> status, int skip, int? contractId)
            => GetPage(ByStatus(null, status, contractId), skip);

        public List<Measurement> GetAllMeasurementsByStatusAndPurchaseStatus(List<int> status, List<int> purchaseStatus, int skip, int? contractId)
            => GetPage(ByStatus(status, purchaseStatus, contractId), skip);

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
            => Get(db => GetTable<MeasurementStatus>(db).OrderBy(s => s.ID).ToList());

        public List<MeasurementStatusViewModel> GetGroupingStatus() => GroupByStatus(m => true);

        public List<MeasurementStatusViewModel> GetGroupingStatusByContractId(int contractId) => GroupByStatus(m => m.ContractId == contractId);

        public List<MeasurementPurchaseStatusViewModel> GetGroupingPurchaseStatus() => GroupByPurchaseStatus(m => true);

        public List<MeasurementPurchaseStatusViewModel> GetGroupingPurchaseStatusByContractId(int contractId) => GroupByPurchaseStatus(m => m.ContractId == contractId);

        public Measurement? GetMeasurementById(int id) => Get(id);

        /// <summary>
        /// The header only, its DateAdd without the time.
        /// </summary>
        public Measurement? GetByKeyWithoutlines(int id)
        {
            var measurement = Get(id);
            if (measurement != null) measurement.DateAdd = measurement.DateAdd.Date;
            return measurement;
        }

        public bool IsExistCorrectionPendingMeasurement(int contractId)
        {
            var pendingCorrection = (int)MeasurementStatusEnum.PendingCorrection;
            return GetWithTable(table => table.Any(m => m.ContractId == contractId && m.StatusId == pendingCorrection));
        }

        /// <summary>
        /// The contract's measurements' document totals less their lines that are not deducted
        /// (calculation billing or line source 1, as the measurement lines' GetTotalToNotDeduceFromMsrLines counts them).
        /// </summary>
        public decimal GetSumMeasurementedBy(int contractId)
        {
            return Get(db =>
            {
                var docTotal = GetTable(db).Where(m => m.ContractId == contractId).Sum(m => (decimal?)m.DocTotal) ?? 0m;
                var notDeducted = (from line in GetTable<ContractOne.Domain.Measurements.MeasurementLines.MeasurementLine>(db)
                                   join msr in GetTable(db) on line.MeasurementId equals msr.Id
                                   where msr.ContractId == contractId && (line.BillingType == 4 || line.MeasurementLineSource == 1)
                                   select (decimal?)line.MeasurementTotal).Sum() ?? 0m;
                return docTotal - notDeducted;
            });
        }

        /// <summary>
        /// A null list adds no condition; an empty one matches nothing. A null contract searches
        /// every contract.
        /// </summary>
        private static Expression<Func<Measurement, bool>> ByStatus(List<int>? status, List<int>? purchaseStatus, int? contractId)
        {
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

        private List<Measurement> GetPage(Expression<Func<Measurement, bool>> filter, int skip)
            => GetWithTable(table => table.Where(filter).OrderByDescending(m => m.Id).Skip(skip).Take(QuantityRowsDefined).ToList());

        /// <summary>
        /// Pages of QuantityRowsDefined rows, a partly filled last page counting as one.
        /// </summary>
        private int CountPages(Expression<Func<Measurement, bool>> filter)
        {
            var count = GetWithTable(table => table.Count(filter));
            return (count + QuantityRowsDefined - 1) / QuantityRowsDefined;
        }

        /// <summary>
        /// Counts by status, with the status description; only statuses that occur are listed.
        /// </summary>
        private List<MeasurementStatusViewModel> GroupByStatus(Expression<Func<Measurement, bool>> filter)
            => Get(db => (from g in GetTable(db).Where(filter).GroupBy(m => m.StatusId)
                          join s in GetTable<MeasurementStatus>(db) on g.Key equals s.ID into statuses
                          from s in statuses.DefaultIfEmpty()
                          select new MeasurementStatusViewModel { ID = g.Key, Description = s.Description, Quantity = g.Count() })
                .ToList());

        private List<MeasurementPurchaseStatusViewModel> GroupByPurchaseStatus(Expression<Func<Measurement, bool>> filter)
            => Get(db => GetTable(db).Where(filter).GroupBy(m => m.StatusPurchaseOrderId)
                .Select(g => new MeasurementPurchaseStatusViewModel { ID = g.Key, Quantity = g.Count() })
                .ToList());

        /// <summary>
        /// The measurement status table is mapped with the add-on's tables (LoadCustomTablesRepository).
        /// </summary>
        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
