/*
 * Builds pending-contract analytics for the logged company: KPI counts, a guarantee total and one
 * combined queue of items that need attention. Shared query builders for expired readjustments,
 * unreleased guarantee withholdings and contracts ending within 90 days feed both the count
 * methods and the list builders. Each public method opens the company database through Execute and
 * queries inside that callback. The private builders take the open DataConnection, materialize
 * rows, then map them in memory to PendingContractQueueItem. GetPendingContracts joins four such
 * lists into one queue.
 */
using ContractOne.Domain.Analytics;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractGuaranteePayments;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Measurements;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Common;
using LinqToDB.Mapping;
using System.Text.Json;
using MeldeVel.Infra.Tipos.Extensoes;

namespace ContractOne.Infra.Linq2Db.Analytics;

public partial class AnalyticRepository : BaseRepository<Contract>, IAnalyticRepository
{
    public SimpleKpi GetExpiredReadjustmentsCount(AnalyticsFilter filter)
    {
        // A ContractType of 0 keeps all types; any other keeps only contracts of that type.
        int customerType = ContractTypeEnum.Customer.Code();
        int providerType = ContractTypeEnum.Provider.Code();

        // The type codes are read before the query runs, because the split by type happens in
        // memory after ToList.
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // Counts the contracts with a readjustment past due (GetExpiredReadjustmentsQuery),
            // each once, split by contract type.
            var contracts = GetExpiredReadjustmentsQuery(db, filter)
                .WhereIf(filter.ContractType != 0, x => x.Contract.ContractTypeId == filter.ContractType.Code())
                .WhereIf(filter.BranchId != 0, x => x.Contract.CompanyId == filter.BranchId)
                .Select(x => new { x.Contract.Id, x.Contract.ContractTypeId })
                .Distinct()
                .ToList();

            return new SimpleKpi
            {
                Count = contracts.Count,
                Value = contracts.Count,
                CustomerCount = contracts.Count(c => c.ContractTypeId == customerType),
                ProviderCount = contracts.Count(c => c.ContractTypeId == providerType)
            };
        });
    }

    /// <summary>
    /// Lines readjusted by a financial index whose readjustment date (BirthdayDate) is before the
    /// reference date (the filter's end, or today when unset) and that were not readjusted yet,
    /// with their active contracts as the connected user may see them.
    /// </summary>
    private IQueryable<ExpiredReadjustmentRow> GetExpiredReadjustmentsQuery(DataConnection db, AnalyticsFilter filter)
    {
        // An unset end date (DateTime.MinValue) falls back to today. With no end date, a line
        // whose readjustment date was yesterday is included.
        var referenceDate = filter.DateEnd == DateTime.MinValue ? DateTime.Today : filter.DateEnd;
        var activeStatus = ContractStatusEnum.Active.Code();

        // The rows keep both the contract and the line, so callers can filter on contract fields
        // and sort on line fields before materializing.
        return
            from line in GetTable<ContractLine>(db)
            join contract in GetContractQuery(db) on line.ContractId equals contract.Id
            where contract.ContractStatusId == activeStatus
                  && line.FinancialIndexId != 0
                  && !line.Readjusted
                  && line.BirthdayDate != null
                  && line.BirthdayDate < referenceDate
            select new ExpiredReadjustmentRow { Contract = contract, Line = line };
    }

    /// <summary>
    /// Withholding lines of guarantee payments still waiting for approval or correction (not
    /// released), with their contracts as the connected user may see them.
    /// </summary>
    private IQueryable<GuaranteePaymentRow> GetGuaranteePaymentsQuery(DataConnection db, AnalyticsFilter filter)
    {
        var pendingApproval = ContractStatusEnum.PendingApproval.Code();
        var pendingCorrection = ContractStatusEnum.PendingCorrection.Code();

        // The join yields one row per withholding line, so a payment with several lines appears
        // several times. Its amounts are summed or listed per line.
        return
            (from payment in GetTable<ContractGuaranteePayment>(db)
             join line in GetTable<ContractGuaranteePaymentLine>(db) on payment.Id equals line.ContractGuaranteePaymentId
             join contract in GetContractQuery(db) on payment.ContractId equals contract.Id
             where payment.StatusId == pendingApproval || payment.StatusId == pendingCorrection
             select new GuaranteePaymentRow { Contract = contract, Payment = payment, Line = line })
            .WhereIf(filter.ContractId != 0, x => x.Contract.Id == filter.ContractId)
            .WhereIf(filter.BranchId != 0, x => x.Contract.CompanyId == filter.BranchId);
    }

    private List<PendingContractQueueItem> BuildExpiredReadjustmentsList(DataConnection db, AnalyticsFilter filter)
    {
        // Rows are sorted by readjustment date ascending, so the longest-overdue lines come first
        // in the queue.
        var rows = GetExpiredReadjustmentsQuery(db, filter)
            .OrderBy(x => x.Line.BirthdayDate)
            .ToList();

        // DaysStopped counts from today, not from the filter's reference date. A line due ten days
        // before today gives 10, whatever end date was used to select it.
        return rows.Select(x => new PendingContractQueueItem
        {
            ContractNumber = x.Contract.Id.ToString(),
            Name = x.Contract.CardName,
            PendingType = LanguageExtension.i18n("Reajuste vencido"),
            DaysStopped = x.Line.BirthdayDate is null ? 0 : (DateTime.Today - x.Line.BirthdayDate.Value.Date).Days,
            Value = x.Line.LineTotal
        }).ToList();
    }

    /// <summary>
    /// Carries a joined contract/line pair through the query, so both sides stay reachable by
    /// OrderBy and by the in-memory mapping.
    /// </summary>
    private sealed class ExpiredReadjustmentRow
    {
        public Contract Contract { get; set; }
        public ContractLine Line { get; set; }
    }

    public decimal GetGuaranteeAmountTotal(AnalyticsFilter filter)
    {
        // Adds WTAmnt over every pending withholding line that passes the ContractId and BranchId
        // filters. ContractType is not applied here.
        return Execute(_loggedCompany.CompanyDb, db => GetGuaranteePaymentsQuery(db, filter).Sum(x => x.Line.WTAmnt));
    }

    private List<PendingContractQueueItem> BuildGuaranteePaymentsList(DataConnection db, AnalyticsFilter filter)
    {
        // Sorted by payment creation date, so the oldest unreleased withholdings lead. DaysStopped
        // is then today minus that creation date.
        var rows = GetGuaranteePaymentsQuery(db, filter)
            .OrderBy(x => x.Payment.DateAdd)
            .ToList();

        return rows.Select(x => new PendingContractQueueItem
        {
            ContractNumber = x.Contract.Id.ToString(),
            Name = x.Contract.CardName,
            PendingType = LanguageExtension.i18n("Retenção não liberada"),
            DaysStopped = (DateTime.Today - x.Payment.DateAdd.Date).Days,
            Value = x.Line.WTAmnt
        }).ToList();
    }

    private sealed class GuaranteePaymentRow
    {
        public Contract Contract { get; set; }
        public ContractGuaranteePayment Payment { get; set; }
        public ContractGuaranteePaymentLine Line { get; set; }
    }

    public SimpleKpi GetActiveContractsCount(AnalyticsFilter filter)
    {
        int customerType = ContractTypeEnum.Customer.Code();
        int providerType = ContractTypeEnum.Provider.Code();

        // The service reads the counts and balances of each type (GetSimpleKpi).
        return GetSimpleKpi(filter);
    }

    /// <summary>
    /// Active contracts only. When an end date is set, the window is inclusive, from that date
    /// through 90 days later. For example, with end date D, a contract concluding on D+90 is kept
    /// and one on D+91 is not. Without an end date, no date limit applies.
    /// </summary>
    private IQueryable<Contract> GetContractsExpiringQuery(DataConnection db, AnalyticsFilter filter)
    {
        return GetContractQuery(db)
            .Where(x => x.ContractStatusId == ContractStatusEnum.Active.Code())
            .WhereIf(filter.ContractType != 0,
                x => x.ContractTypeId == filter.ContractType.Code())
            .WhereIf(filter.BranchId != 0, x => x.CompanyId == filter.BranchId)
            .WhereIf(filter.DateEnd != DateTime.MinValue, x => x.DateConclusion >= filter.DateEnd)
            .WhereIf(filter.DateEnd != DateTime.MinValue, x => x.DateConclusion <= filter.DateEnd.AddDays(90));
    }

    public SimpleKpi GetContractsExpiringCount(AnalyticsFilter filter)
    {
        int customerType = ContractTypeEnum.Customer.Code();
        int providerType = ContractTypeEnum.Provider.Code();

        return Execute(_loggedCompany.CompanyDb, db =>
        {
            var query = GetContractsExpiringQuery(db, filter);

            // Only the type ids are fetched. The total and the per-type split are then counted in
            // memory from that list.
            var types = query.Select(x => x.ContractTypeId).ToList();

            return new SimpleKpi
            {
                Value = types.Count,
                Count = types.Count,
                CustomerCount = types.Count(t => t == customerType),
                ProviderCount = types.Count(t => t == providerType)
            };
        });
    }

    private List<PendingContractQueueItem> BuildContractsExpiringList(DataConnection db, AnalyticsFilter filter)
    {
        var query = GetContractsExpiringQuery(db, filter);

        // ThenBy(Id) fixes the order among contracts that share a conclusion date.
        var contracts = query
            .OrderBy(x => x.DateConclusion)
            .ThenBy(x => x.Id)
            .Select(x => new
            {
                x.Id,
                x.CardName,
                x.DateConclusion,
                x.CurrentValue
            })
            .ToList();

        // This uses the same reference as the window's start, so with an end date set DaysStopped
        // falls between 0 and 90. Without one, it counts from today and is negative for a contract
        // already past its conclusion date.
        var referenceDate = filter.DateEnd != DateTime.MinValue
            ? filter.DateEnd.Date
            : DateTime.Today;

        var items = contracts.Select(x => new PendingContractQueueItem
        {
            ContractNumber = x.Id.ToString(),
            Name = x.CardName,
            PendingType = LanguageExtension.i18n("Vencendo em 90 dias"),
            DaysStopped = (x.DateConclusion.Date - referenceDate).Days,
            Value = x.CurrentValue
        }).ToList();

        return items;
    }

    private sealed class PendingMeasurementRow
    {
        public Measurement Measurement { get; set; }
        public Contract Contract { get; set; }
    }

    public List<PendingContractQueueItem> GetPendingContracts(AnalyticsFilter filter)
    {
        // Approval user names are read before the company database callback opens, then handed to
        // the measurement queue builder.
        var userNames = GetApprovalUserNames();

        return Execute(_loggedCompany.CompanyDb, db =>
        {
            var expiredReadjustmentsList = BuildExpiredReadjustmentsList(db, filter);

            var guaranteesList = BuildGuaranteePaymentsList(db, filter);

            var measurementsList = BuildPendingMeasurementQueue(db, filter, userNames);

            var contractsExpiringList = BuildContractsExpiringList(db, filter);

            // The queue is not re-sorted. Items keep block order: readjustments, guarantees,
            // measurements, then expiring contracts, each block in its own builder's order.
            return expiredReadjustmentsList
                .Concat(guaranteesList)
                .Concat(measurementsList)
                .Concat(contractsExpiringList)
                .ToList();
        });
    }

    /// <summary>
    /// Adds no fluent mappings of its own.
    /// </summary>
    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
