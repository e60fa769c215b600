/*
 * Builds dashboard figures from the company database: monthly totals of active customer and
 * provider contracts, and a KPI of measurements waiting for the connected user's approval. Every
 * public method runs its query through Execute on the logged company's database. Contract
 * visibility goes through GetContractQuery, which applies the classification restriction from the
 * Setting loaded in the constructor. In AnalyticsFilter, a zero id or a DateTime.MinValue date
 * means no bound on that field. Monthly results come back keyed "MM/yyyy".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Analytics;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Settings;
using ContractOne.Infra.Linq2Db.Databases;
using MeldeVel.Infra.Tipos.Extensoes;
using JetBrains.Annotations;

namespace ContractOne.Infra.Linq2Db.Analytics;

public partial class AnalyticRepository : BaseRepository<Contract>, IAnalyticRepository
{
    private readonly ILoggedCompany _loggedCompany;
    private readonly IConnectedUser _connectedUser;
    private readonly IApprovalPatternSeqUserRepositoy _approvalPatternSeqUserRepositoy;
    /// <summary>
    /// Public and writable, so a caller can replace it after construction; GetContractQuery reads
    /// RestrictContractByClassification from it on every call.
    /// </summary>
    public Setting Setting;
    /// <summary>
    /// How many pending contracts a KPI lists by name under its figure.
    /// </summary>
    private const int PendingContractsPreviewCount = 5;

    [UsedImplicitly]
    public AnalyticRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany, ISettingRepository settingRepository, IConnectedUser connectedUser, IApprovalPatternSeqUserRepositoy approvalPatternSeqUserRepositoy) : base(transactionControl, mappingCache)
    {
        _loggedCompany = loggedCompany;
        _connectedUser = connectedUser;
        _approvalPatternSeqUserRepositoy = approvalPatternSeqUserRepositoy;

        // Settings are read once, when the repository is built. Later changes take effect only in
        // a new instance. A company with no settings row gets the settings' defaults.
        Setting = settingRepository.Get() ?? new Setting();
    }

    /// <summary>
    /// With the restriction on, a contract is visible when some ClassificationUser row pairs its
    /// ClassificationId with the connected user's name. The check uses an Any subquery instead of a
    /// join, so a contract matched by several such rows still appears once and the totals are not
    /// inflated.
    /// </summary>
    private IQueryable<Contract> GetContractQuery(DataConnection db)
    {
        var contractQuery = GetTable<Contract>(db);
        if (!Setting.RestrictContractByClassification) return contractQuery;

        var userName = _connectedUser.UserName;
        var classificationUsers = GetTable<ClassificationUser>(db);

        return
            from contract in contractQuery
            where classificationUsers
                .Any(classificationUser =>
                    classificationUser.ClassificationId == contract.ClassificationId &&
                    classificationUser.UserCode == userName)
            select contract;
    }

    /// <summary>
    /// Keeps active contracts of the given type, then narrows by branch, contract and DateAdd range
    /// where the filter sets them. Dates compare on DateAdd.Date, so a DateEnd with no time part
    /// includes that whole day. Passing filterContractDate false lets the caller apply its own date
    /// rule.
    /// </summary>
    private IQueryable<Contract> GetEligibleContractsQuery(DataConnection db, AnalyticsFilter filter, ContractTypeEnum contractType, bool filterContractDate = true)
    {
        // Only active contracts of the requested type count.
        var base1 =
            from x in
                (from x in GetContractQuery(db)
                where x.ContractStatusId == ContractStatusEnum.Active.Code()
                select x)
            where x.ContractTypeId == contractType.Code()
            select x;

        return base1
            .WhereIf(filter.BranchId != 0, x => x.CompanyId == filter.BranchId)
            .WhereIf(filter.ContractId != 0, x => x.Id == filter.ContractId)
            .WhereIf(filterContractDate && filter.DateBegin != DateTime.MinValue, x => x.DateAdd.Date >= filter.DateBegin)
            .WhereIf(filterContractDate && filter.DateEnd != DateTime.MinValue, x => x.DateAdd.Date <= filter.DateEnd);
    }

    public Dictionary<string, decimal> GetContractedValueCustomer(AnalyticsFilter filter)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            var query = GetEligibleContractsQuery(db, filter, ContractTypeEnum.Customer, filterContractDate: false);

            // DateBegin is applied even when unset, because every date passes a MinValue lower
            // bound. DateEnd is checked only when set.
            var result =
                from x in query
                where x.DateAdd.Date >= filter.DateBegin && (filter.DateEnd == DateTime.MinValue || x.DateAdd.Date <= filter.DateEnd)
                group x by new { x.DateAdd.Year, x.DateAdd.Month } into g
                select new { Period = g.Key.Month.ToString("00") + "/" + g.Key.Year, Total = g.Sum(i => i.DocTotal) };

            // Keyed by the contract's month as "MM/yyyy" (the cash flow's months), one row per
            // month, so ToDictionary cannot meet a duplicate. Months without contracts are absent.
            return result.ToDictionary(x => x.Period, x => x.Total);
        });
    }

    /// <summary>
    /// Billed means DocTotal minus Balance, so a contract of 1000 with 300 still in balance adds
    /// 700 to its month.
    /// </summary>
    public Dictionary<string, decimal> GetBilledValueCustomer(AnalyticsFilter filter)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            var query = GetEligibleContractsQuery(db, filter, ContractTypeEnum.Customer, filterContractDate: false);

            var result =
                from x in query
                where x.DateAdd.Date >= filter.DateBegin && (filter.DateEnd == DateTime.MinValue || x.DateAdd.Date <= filter.DateEnd)
                group x by new { x.DateAdd.Year, x.DateAdd.Month } into g
                select new { Period = g.Key.Month.ToString("00") + "/" + g.Key.Year, Total = g.Sum(i => i.DocTotal - i.Balance) };

            return result.ToDictionary(x => x.Period, x => x.Total);
        });
    }

    /// <summary>
    /// Uses the eligible query's own date filter, and sums DocTotal by the month each provider
    /// contract was added.
    /// </summary>
    public Dictionary<string, decimal> GetCurrentValueProvider(AnalyticsFilter filter)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            var query = GetEligibleContractsQuery(db, filter, ContractTypeEnum.Provider);

            var result =
                from x in query
                group x by new { x.DateAdd.Year, x.DateAdd.Month } into g
                select new { Period = g.Key.Month.ToString("00") + "/" + g.Key.Year, Total = g.Sum(i => i.DocTotal) };

            return result.ToDictionary(x => x.Period, x => x.Total);
        });
    }

    /// <summary>
    /// Narrows further to contracts added in the current month of the server clock. The result
    /// therefore has at most one key, and it is empty when the filter's dates exclude this month.
    /// </summary>
    public Dictionary<string, decimal> GetProvisionedsValueProvider(AnalyticsFilter filter)
    {
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            var query = GetEligibleContractsQuery(db, filter, ContractTypeEnum.Provider);

            var result =
                from x in query
                where x.DateAdd >= DateTime.Today.ToStartOfMonth() && x.DateAdd <= DateTime.Today.ToEndOfMonth()
                group x by new { x.DateAdd.Year, x.DateAdd.Month } into g
                select new { Period = g.Key.Month.ToString("00") + "/" + g.Key.Year, Total = g.Sum(i => i.DocTotal) };

            return result.ToDictionary(x => x.Period, x => x.Total);
        });
    }

    /// <summary>
    /// Approval flows can be addressed either to the user's name or to the user's measurement
    /// approval code. The list holds the name plus the code when one exists.
    /// </summary>
    private List<string> GetApprovalUserNames()
    {
        var userName = _connectedUser.UserName;
        var userNames = new List<string>(1) { userName };
        var userApprovalName = _approvalPatternSeqUserRepositoy.GetUserApprovalCode(ApprovalPlaceEnum.Measurement, userName);
        if (!string.IsNullOrEmpty(userApprovalName)) userNames.Add(userApprovalName);

        return userNames;
    }

    /// <summary>
    /// Each contract type is queued separately. The Where calls run in memory and ignore the row,
    /// so they keep a whole queue or drop it. With the filter set to Provider, the customer queue
    /// is emptied and Count covers providers only.
    /// </summary>
    public SimpleKpi GetMeasurementPendingKpi(AnalyticsFilter filter)
    {
        var userNames = GetApprovalUserNames();
        var customerType = ContractTypeEnum.Customer.Code();
        var providerType = ContractTypeEnum.Provider.Code();
        return Execute(_loggedCompany.CompanyDb, db =>
        {
            var customerQueue = BuildPendingMeasurementQueue(db, ForContractType(filter, ContractTypeEnum.Customer), userNames)
                .Where(x => filter.ContractType == ContractTypeEnum.None || filter.ContractType.Code() == customerType)
                .ToList();

            var providerQueue = BuildPendingMeasurementQueue(db, ForContractType(filter, ContractTypeEnum.Provider), userNames)
                .Where(x => filter.ContractType == ContractTypeEnum.None || filter.ContractType.Code() == providerType)
                .ToList();

            // Average throws on an empty sequence, hence the zero fallback. Details list the first
            // five entries in queue order, oldest measurement first.
            return new SimpleKpi
            {
                Count = customerQueue.Count + providerQueue.Count,
                Value = customerQueue.Sum(x => x.Value) + providerQueue.Sum(x => x.Value),
                CustomerCount = customerQueue.Count,
                CustomerDetail = customerQueue.Select(x => $"{x.ContractNumber} - {x.Name}").Take(PendingContractsPreviewCount).ToList(),
                CustomerDaysStopped = customerQueue.Count > 0
                    ? customerQueue.Average(x => x.DaysStopped)
                    : 0,
                ProviderCount = providerQueue.Count,
                ProviderDetail = providerQueue.Select(x => $"{x.ContractNumber} - {x.Name}").Take(PendingContractsPreviewCount).ToList(),
                ProviderDaysStopped = providerQueue.Count > 0
                    ? providerQueue.Average(x => x.DaysStopped)
                    : 0
            };
        });
    }

    /// <summary>
    /// The same filter narrowed to one contract type (the pending KPI counts each type apart).
    /// </summary>
    private static AnalyticsFilter ForContractType(AnalyticsFilter filter, ContractTypeEnum contractType) => new AnalyticsFilter
    {
        BranchId = filter.BranchId,
        ContractId = filter.ContractId,
        ContractType = contractType,
        ItemType = filter.ItemType,
        DateBegin = filter.DateBegin,
        DateEnd = filter.DateEnd
    };

    /// <summary>
    /// Measurements waiting for approval whose open approval step is addressed to one of the
    /// given users (name or approval code), with their contracts as the connected user may see
    /// them.
    /// </summary>
    private IQueryable<PendingMeasurementRow> GetPendingMeasurementApprovalsQuery(DataConnection db, List<string> userNames)
    {
        // Enum codes are resolved to plain values before the query expression is built.
        var measurementPlace = ApprovalPlaceEnum.Measurement.Code();
        var pendingFlow = ApprovalFlowStatusEnum.Pending.Code();
        var pendingMeasurement = MeasurementStatusEnum.PendingApproved.Code();

        // The contracts come from GetContractQuery, so classification visibility applies here too.
        // userNames becomes an IN list. A measurement with several pending flows for these users
        // yields several rows.
        return
            from flow in GetTable<ApprovalFlow>(db)
            join measurement in GetTable<Measurement>(db) on flow.DocId equals measurement.Id
            join contract in GetContractQuery(db) on measurement.ContractId equals contract.Id
            where flow.PlaceId == measurementPlace
                  && flow.StatusId == pendingFlow
                  && userNames.Contains(flow.UserApproval)
                  && measurement.StatusId == pendingMeasurement
            select new PendingMeasurementRow { Measurement = measurement, Contract = contract };
    }

    /// <summary>
    /// Produces one queue entry per pending measurement, for the contracts the filter selects,
    /// oldest measurement first.
    /// </summary>
    private List<PendingContractQueueItem> BuildPendingMeasurementQueue(DataConnection db, AnalyticsFilter filter, List<string> userNames)
    {
        var query = GetPendingMeasurementApprovalsQuery(db, userNames)
            .WhereIf(filter.ContractId != 0, x => x.Contract.Id == filter.ContractId)
            .WhereIf(filter.BranchId != 0, x => x.Contract.CompanyId == filter.BranchId);

        // A contract-type code of zero leaves every type in. Distinct collapses the duplicate rows
        // that come from several flows per measurement. MeasurementId stays in the projection, so
        // two measurements of the same contract with equal date and total are still counted apart.
        var projected = query.WhereIf(filter.ContractType.Code() != 0, x => x.Contract.ContractTypeId == filter.ContractType.Code())
            .Select(x => new
            {
                ContractId = x.Contract.Id,
                x.Contract.CardName,
                MeasurementId = x.Measurement.Id,
                x.Measurement.DateAdd,
                x.Measurement.DocTotal
            })
            .Distinct()
            .OrderBy(x => x.DateAdd)
            .ToList();

        // Runs in memory on the loaded rows. DaysStopped counts whole days from the measurement's
        // date to today, so a measurement added ten days ago gives 10. ContractNumber is the
        // contract id as text.
        return projected.Select(x => new PendingContractQueueItem
        {
            ContractNumber = x.ContractId.ToString(),
            Name = x.CardName,
            PendingType = LanguageExtension.i18n("Medição aguardando aprovação"),
            DaysStopped = (DateTime.Today - x.DateAdd.Date).Days,
            Value = x.DocTotal
        }).ToList();
    }
}
