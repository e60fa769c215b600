/*
 * Adds a calculation script to a billing calculation line and exposes context notifications, with
 * a flag telling whether any exist.
 */
using ContractOne.Common.Notifications;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations {
    public interface IBillCalcScriptService {
        IReadOnlyCollection<Notification> NotificationsCtx { get; }
        bool HasCtxNotifications { get; }
        void AddCalculationScript(BillingCalculation line);
    }
}
