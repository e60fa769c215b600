/*
 * Declares the service that builds the full analytics result and the pending-contract queue.
 */
namespace ContractOne.Domain.Analytics;

public interface IAnalyticService
{
    Analytic GetAnalytics(AnalyticsFilter filter);
    List<PendingContractQueueItem> GetPendingContracts(AnalyticsFilter filter);
}
