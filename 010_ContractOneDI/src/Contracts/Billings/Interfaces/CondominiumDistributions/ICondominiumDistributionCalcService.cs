/*
 * Computes condominium distribution values by spreading a base value over a list of
 * CondominiumDistribution items. It reports problems through the notification context and a
 * separate index-sum flag.
 */
using ContractOne.Common.Notifications;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces.CondominiumDistributions
{
    public interface ICondominiumDistributionCalcService
    {
        #region PROPERTIES
        IReadOnlyCollection<Notification> NotificationsCtx { get; }
        bool HasCtxNotifications { get; }
        /// <summary>
        /// A separate flag from HasCtxNotifications, so callers can tell this one condition apart
        /// from other notifications.
        /// </summary>
        bool HasCalcIndexSumExceeded { get; }
        #endregion

        #region METHODS
        /// <summary>
        /// Clears notification state between runs; without it, notifications from an earlier call
        /// remain visible to the next caller.
        /// </summary>
        void ClearAllNotifications();
        /// <summary>
        /// Returns void, so computed values are written into the passed distributions; the flag
        /// permits owners' values to sum to less than the total being released.
        /// </summary>
        void CalcDistributionValue(List<CondominiumDistribution> distributions, decimal baseValue, bool allowSumOfOwnersValuesSmallerThanTotalToRelease);
        #endregion
    }
}
