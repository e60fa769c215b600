/*
 * Declares rent distribution reads: a RentDistributionFilter derived from BillingFilters and a
 * companyDb, a classification provision type for a contract and classification, and the
 * distributions matching a filter, with notification members.
 */
using ContractOne.Common.Notifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.RentDistributions.Services
{
    public interface IRentDistributionQuery
    {
        IReadOnlyCollection<Notification> NotificationsCtx { get; }
        bool HasCtxNotifications { get; }
        void ClearAllNotifications();

        RentDistributionFilter GetRentDistributionFilterByBillingFilters(BillingFilters billingFilters, string companyDb);
        ClassificationProvisionTypeEnum GetAndValidClassificationProvisionType(int contractId, int classificationId);
        List<RentDistribution> GetRentDistributions(RentDistributionFilter rentDistFilter);
    }
}
