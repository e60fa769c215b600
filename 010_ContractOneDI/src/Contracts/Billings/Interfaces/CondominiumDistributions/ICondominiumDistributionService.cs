/*
 * Runs the condominium billing steps. It allows billing for full or partial measurements, bills
 * them, and cancels the resulting orders and invoices. Bill and both cancel methods take
 * CondominiumMeasurementDocMarketing lists, the same type the measurement order and invoice
 * queries return. Progress is published through three document-processing events declared here
 * directly, with no base interface.
 */
using ContractOne.Common.Notifications;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Helpers.Events;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces.CondominiumDistributions
{
    public interface ICondominiumDistributionService
    {
        #region EVENTS
        /// <summary>
        /// All three events share the OnProcessDocumentsHandle delegate, so one handler method can
        /// subscribe to start, progress and end alike.
        /// </summary>
        event OnProcessDocumentsHandle OnProcessDoc;
        event OnProcessDocumentsHandle OnStartProcessDoc;
        event OnProcessDocumentsHandle OnEndProcessDoc;
        #endregion

        #region PROPERTIES
        IReadOnlyCollection<Notification> NotificationsCtx { get; }
        bool HasCtxNotifications { get; }
        #endregion

        #region METHODS
        void AllowBilling(List<BillingCalculation> billCalculations, GuaranteedFilters filters, BillingCalcParams billCalcParams,
            BillingFilters billingFilters, bool allowSumOfOwnersValuesSmallerThanTotalToRelease);
        /// <summary>
        /// Works on CondominiumMeasurementPartial items, the type
        /// ICondominiumMeasurementPartialQuery returns, together with the distributions they relate
        /// to.
        /// </summary>
        void AllowBillingPartial(List<CondominiumMeasurementPartial> msrPartials, List<CondominiumDistribution> distributions,
            GuaranteedFilters filters, BillingCalcParams billCalcParams);
        void Bill(List<CondominiumMeasurementDocMarketing> condMsrViewModels, BillingCalcParams billCalcParams);
        void CancelMeasurementOrders(List<CondominiumMeasurementDocMarketing> viewModels);
        /// <summary>
        /// cancelOnDocDate is a bool passed through to the invoice cancellation, the same flag
        /// ICondominiumMeasurementInvoiceService.CancelMeasurementInvoice takes.
        /// </summary>
        void CancelMeasurementInvoices(List<CondominiumMeasurementDocMarketing> viewModels, bool cancelOnDocDate);
        #endregion
    }
}
