/*
 * Declares the dashboard queries, each narrowed by an AnalyticsFilter: counter KPIs, the
 * pending-contract queue, and string-keyed decimal totals for customers and providers.
 */
using ContractOne.Domain.Approvals;

namespace ContractOne.Domain.Analytics;

public interface IAnalyticRepository
{
    SimpleKpi GetActiveContractsCount(AnalyticsFilter filter);
    SimpleKpi GetMeasurementPendingKpi(AnalyticsFilter filter);
    List<PendingContractQueueItem> GetPendingContracts(AnalyticsFilter filter);
    Dictionary<string, decimal> GetContractedValueCustomer(AnalyticsFilter filter);
    Dictionary<string, decimal> GetBilledValueCustomer(AnalyticsFilter filter);
    Dictionary<string, decimal> GetCurrentValueProvider(AnalyticsFilter filter);
    Dictionary<string, decimal> GetProvisionedsValueProvider(AnalyticsFilter filter);

    SimpleKpi GetContractsExpiringCount(AnalyticsFilter filter);
    /// <summary>
    /// Returns a bare decimal, unlike the other single-figure queries, which return a SimpleKpi.
    /// </summary>
    decimal GetGuaranteeAmountTotal(AnalyticsFilter filter);
    SimpleKpi GetExpiredReadjustmentsCount(AnalyticsFilter filter);
}
