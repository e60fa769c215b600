/*
 * Adds guaranteed-minimum entries to a billing calculation line under the given filters, reads
 * guaranteed entries by filters, and exposes context notifications together with a presence flag.
 */
using ContractOne.Common.Notifications;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations {
    public interface IBillCalcGuaranteedMinimumService {
        IReadOnlyCollection<Notification> NotificationsCtx { get; }
        bool HasCtxNotifications { get; }
        void AddGuaranteedsMinimum(BillingCalculation line, List<BillingCalculationGuaranteed> guaranteeds, GuaranteedFilters filters);
        /// <summary>
        /// Same as the shorter overload, but also takes the lines to allow.
        /// </summary>
        void AddGuaranteedsMinimum(BillingCalculation line, List<BillingCalculationGuaranteed> guaranteeds, List<BillingCalculation> linesToAllow, GuaranteedFilters filters);
        List<BillingCalculationGuaranteed> GetBillCalcGuaranteeds(GuaranteedFilters filters);
    }
}
