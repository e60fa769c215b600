/*
 * Computes distribution values for one InstallmentProvision and gathers Notification objects.
 * Callers read them through NotificationsCtx or HasCtxNotifications and reset them with
 * ClearAllNotifications.
 */
using System.Collections.Generic;
using ContractOne.Common.Notifications;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;
using ContractOne.DI.Provisions.ContractProvisions;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Services
{
    public interface IBeneficiaryProvisionDistributionCalcService
    {
        IReadOnlyCollection<Notification> NotificationsCtx { get; }

        bool HasCtxNotifications { get; }

        void ClearAllNotifications();

        void CalcDistributionValue(InstallmentProvision installmentProvision);
    }
}
