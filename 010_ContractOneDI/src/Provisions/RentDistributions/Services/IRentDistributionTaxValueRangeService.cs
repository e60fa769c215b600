/*
 * Declares a rent tax-range calculation for a company database and effective date. It also exposes
 * a grouping key selector and a filter predicate over RentDistribution as expression trees, with
 * notification members.
 */
using System;
using System.Collections.Generic;
using ContractOne.Common.Notifications;
using System.Linq.Expressions;

namespace ContractOne.DI.Provisions.RentDistributions.Services
{
    public interface IRentDistributionTaxValueRangeService
    {
        IReadOnlyCollection<Notification> NotificationsCtx { get; }
        bool HasCtxNotifications { get; }
        void ClearAllNotifications();

        List<RentDistributionTaxValueRange> CalcTaxSumOnAndGetDistTaxValueRanges(string companyDb, DateTime effecDate, List<RentDistribution> rentDistributions);
        Expression<Func<RentDistribution, object>> GetGroupedRentDistToTaxCalc();
        Expression<Func<RentDistribution, bool>> GetRentDistsToTaxCalc();
    }
}
