/*
 * Builds billing calculation expressions from product charges, for billing calculation lines and
 * for measurement lines, and filters a given expression list by item code and company id. It also
 * exposes a read-only collection of notifications, with a flag telling callers whether that
 * collection has entries.
 */
using ContractOne.Common.Notifications;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Measurements;
using ContractOne.DI.Undertakings.Products.ProductCharges;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations {
    public interface IBillCalcExpressionService {
        IReadOnlyCollection<Notification> NotificationsCtx { get; }
        bool HasCtxNotifications { get; }
        void AddExpressionByCharge(BillingCalculation line, List<BillingCalculationExpression> expressions, List<ProductCharge> charges);
        List<BillingCalculationExpression> GetBillCalcExpressionBy(
            List<BillingCalculationExpression> billCalcExpressions,
            string itemCode,
            int companyId);
        /// <summary>
        /// Unlike the overload for billing calculation lines, this overload for measurement lines
        /// returns the resulting expressions.
        /// </summary>
        List<BillingCalculationExpression> AddExpressionByCharge(MeasurementLine line, List<BillingCalculationExpression> expressions, List<ProductCharge> charges);
        List<BillingCalculationExpression> GetBillCalcExpression();
    }
}
