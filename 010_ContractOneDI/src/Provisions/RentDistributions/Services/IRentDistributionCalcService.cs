/*
 * Declares a calculation over a list of RentDistribution against a decimal base value; it returns
 * void, leaving the notification members as the only reporting channel declared here.
 */
using ContractOne.Common.Notifications;
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.RentDistributions.Services
{
    public interface IRentDistributionCalcService
    {
        IReadOnlyCollection<Notification> NotificationsCtx { get; }
        bool HasCtxNotifications { get; }
        void ClearAllNotifications();

        void CalcDistributionValue(List<RentDistribution> rentDistributions, decimal baseValue);
    }
}
