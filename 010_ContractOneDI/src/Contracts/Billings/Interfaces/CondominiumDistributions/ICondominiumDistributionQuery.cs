/*
 * Loads condominium distributions in two steps. GetDistributionFilterByBillingFilters turns
 * BillingFilters, a company database name and a contract line id into a
 * CondominiumDistributionFilter. That filter is the exact input GetDistributions takes.
 * Notifications collected along the way can be cleared with ClearAllNotifications.
 */
using ContractOne.Common.Notifications;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;
using ContractOne.Domain;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces.CondominiumDistributions
{
    public interface ICondominiumDistributionQuery
    {
        #region PROPERTIES
        IReadOnlyCollection<Notification> NotificationsCtx { get; }
        bool HasCtxNotifications { get; }
        #endregion

        #region METHODS
        void ClearAllNotifications();
        CondominiumDistributionFilter GetDistributionFilterByBillingFilters(BillingFilters billingFilters, string companyDb, int contractLineId);
        /// <summary>
        /// The name says it both fetches and validates; the result is a
        /// ClassificationProvisionTypeEnum keyed by contract and classification id.
        /// </summary>
        ClassificationProvisionTypeEnum GetAndValidClassificationProvisionType(int contractId, int classificationId);
        List<CondominiumDistribution> GetDistributions(CondominiumDistributionFilter condominiumDistFilter);
        #endregion
    }
}
