/*
 * Adds sale-report entries to a billing calculation line, reads guaranteed entries by filters, and
 * exposes context notifications together with a presence flag.
 */
namespace ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations {
    using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
    using global::ContractOne.Common.Notifications;
    using System.Collections.Generic;

    public interface IBillCalcGuaranteedService {

        IReadOnlyCollection<Notification> NotificationsCtx { get; }
        bool HasCtxNotifications { get; }

        /// <summary>
        /// The three overloads widen step by step: first sale reports only, then guaranteed entries
        /// and filters as well, and finally the lines to allow too.
        /// </summary>
        void AddSaleReport(BillingCalculation line, List<BillingCalculationSaleReport> saleReports);
        void AddSaleReport(BillingCalculation line, List<BillingCalculationSaleReport> saleReports, List<BillingCalculationGuaranteed> guaranteeds, GuaranteedFilters filters);
        void AddSaleReport(BillingCalculation line, List<BillingCalculationSaleReport> saleReports, List<BillingCalculationGuaranteed> guaranteeds, List<BillingCalculation> linesToAllow, GuaranteedFilters filters);

        List<BillingCalculationGuaranteed> GetBillCalcGuaranteeds(GuaranteedFilters filters);
    }
}
