using ContractOne.Domain.Analytics;
using ContractOne.Domain.Approval;
using ContractOne.Domain.BusinessPartners;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractApprovals;
using ContractOne.Domain.Contracts.ContractGuaranteePayments;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementApprovals;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Common;
using LinqToDB.Mapping;
using System.Text.Json;
using MeldeVel.Infra.Tipos.Extensoes;
using MeldeVel.Infra.Tipos.Saps;

namespace ContractOne.Infra.Linq2Db.Analytics;

public partial class AnalyticRepository : BaseRepository<Contract>, IAnalyticRepository
{
    public SimpleKpi GetExpiredReadjustmentsCount(AnalyticsFilter filter)
    {
        // ContractType 1 keeps only the customer code and 2 only the provider code. 0 keeps all
        // types, and any other value leaves nothing.
        int customerType = ContractTypeEnum.Customer.Code();
        int providerType = ContractTypeEnum.Provider.Code();

        return Execute(_loggedCompany.CompanyDb, db =>
        {
            // Counts operational contracts with a pending readjustment: an auto-update line whose
            // birthday is on or after the reference date, or a readjustment permission ending
            // after it. The reference date is DateEnd, or today when DateEnd is DateTime.MinValue.
            int count = db.From<Contract>()
                .Where(x =>
                    x.ContractStatusId == ContractStatusEnum.OperationalAdministration.Code()
                    && (filter.ContractType == 0
                        || ((int)filter.ContractType == 1 && x.ContractTypeId == customerType)
                        || ((int)filter.ContractType == 2 && x.ContractTypeId == providerType))
                    && (filter.BranchId == 0 || x.CompanyId == filter.BranchId))
                .Where(x =>
                    db.From<ContractLine>()
                        .Where(l => l.ContractId == x.Id
                                    && l.AutomUpdate == 1
                                    && l.BirthdayDate.HasValue
                                    && l.BirthdayDate >= (filter.DateEnd == DateTime.MinValue ? DateTime.Today : filter.DateEnd))
                        .Any()
                    || db.From<ContractPermission>()
                        .Where(p => p.ContractId == x.Id
                                    && p.PermissionType == ContractPermissionType.Readjustment
                                    && p.EndingDate.HasValue
                                    && p.EndingDate > (filter.DateEnd == DateTime.MinValue ? DateTime.Today : filter.DateEnd))
                        .Any())
                .WhereIf(filter.DateEnd != DateTime.MinValue,
                    x =>
                        db.From<ContractLine>()
                            .Where(l => l.ContractId == x.Id
                                        && l.AutomUpdate == 1
                                        && l.BirthdayDate.HasValue
                                        && l.BirthdayDate >= filter.DateEnd && l.BirthdayDate <= filter.DateEnd.AddDays(90))
                            .Any()
                        || db.From<ContractPermission>()
                            .Where(p => p.ContractId == x.Id
                                        && p.PermissionType == ContractPermissionType.Readjustment
                                        && p.EndingDate.HasValue
                                        && p.EndingDate >= filter.DateEnd && p.EndingDate <= filter.DateEnd.AddDays(90))
                            .Any())
                .Count();

            // Comparison uses the contracts-expiring count for the same filter. That count runs
            // inside its own Execute call, not on this db connection.
            return new SimpleKpi { Value = count, Comparison = GetContractsExpiringCount(filter).Value };
        });
    }

    private List<PendingContractQueueItem> BuildExpiredReadjustmentsList(DataConnection db, AnalyticsFilter filter)
    {
        var rows = GetExpiredReadjustmentsQuery(db, filter)
            .OrderBy(x => x.Line.BirthdayDate)
            .ToList();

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
    /// Projection target pairing a contract with the readjustment line that made it pending.
    /// </summary>
    private sealed class ExpiredReadjustmentRow
    {
        public Contract Contract { get; set; }
        public ContractLine Line { get; set; }
    }

    public decimal GetGuaranteeAmountTotal(AnalyticsFilter filter)
    {
        // Sums withheld amounts over every matching payment line, so a payment with several lines
        // adds each one.
        return Execute(_loggedCompany.CompanyDb, db => GetGuaranteePaymentsQuery(db, filter).Sum(x => x.Line.WTAmnt));
    }

    private List<PendingContractQueueItem> BuildGuaranteePaymentsList(DataConnection db, AnalyticsFilter filter)
    {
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

    /// <summary>
    /// Projection target for a contract, its guarantee payment and one payment line.
    /// </summary>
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

        return Execute(_loggedCompany.CompanyDb, db =>
        {
            int count = GetContractQuery(db)
                .Where(x => x.ContractStatusId == ContractStatusEnum.OperationalAdministration.Code()
                            && (filter.ContractType == 0 || ((int)filter.ContractType == 1 && x.ContractTypeId == customerType) ||
                                ((int)filter.ContractType == 2 && x.ContractTypeId == providerType))
                            && (filter.BranchId == 0 || x.CompanyId == filter.BranchId))
                .Count();
            return new SimpleKpi { Value = count };
        });
    }

    private IQueryable<Contract> GetContractsExpiringQuery(DataConnection db, AnalyticsFilter filter)
    {
        return GetContractQuery(db)
            .Where(x => x.ContractStatusId == ContractStatusEnum.OperationalAdministration.Code())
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

            int count = query.Count();

            return new SimpleKpi { Value = count };
        });
    }

    private List<PendingContractQueueItem> BuildContractsExpiringList(DataConnection db, AnalyticsFilter filter)
    {
        var query = GetContractsExpiringQuery(db, filter);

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

        // DaysStopped here counts days left until conclusion, not days elapsed. It is negative
        // when the contract ended before the reference date.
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

    /// <summary>
    /// Projection target pairing a pending measurement with its contract.
    /// </summary>
    private sealed class PendingMeasurementRow
    {
        public Measurement Measurement { get; set; }
        public Contract Contract { get; set; }
    }

    /// <summary>
    /// Approval user names are read before Execute opens the company connection. The four lists
    /// then share one connection, and each keeps its own ordering.
    /// </summary>
    public List<PendingContractQueueItem> GetPendingContracts(AnalyticsFilter filter)
    {
        var userNames = GetApprovalUserNames();

        return Execute(_loggedCompany.CompanyDb, db =>
        {
            var expiredReadjustmentsList = BuildExpiredReadjustmentsList(db, filter);

            var guaranteesList = BuildGuaranteePaymentsList(db, filter);

            var measurementsList = BuildPendingMeasurementQueue(db, filter, userNames);

            var contractsExpiringList = BuildContractsExpiringList(db, filter);

            // The queue is concatenated in a fixed order: readjustments, retentions, measurements,
            // then expiring contracts. There is no overall sort and no removal of duplicates, so
            // one contract can appear under several pending types.
            return expiredReadjustmentsList
                .Concat(guaranteesList)
                .Concat(measurementsList)
                .Concat(contractsExpiringList)
                .ToList();
        });
    }

    /// <summary>
    /// This repository registers no fluent mappings of its own.
    /// </summary>
    protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
