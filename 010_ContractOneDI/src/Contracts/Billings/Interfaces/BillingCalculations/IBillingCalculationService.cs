/*
 * Declares the write side of billing calculation and inherits IProcess. It narrows a list of
 * BillingCalculation items through two filter functions and then allows billing through one of
 * several entry points. Those entry points take the GuaranteedFilters produced by
 * IBillingCalculationQuery.GetGuaranteedFilters. It redeclares IProcess's progress events, so
 * subscribers through this interface bind to these declarations.
 */
using ContractOne.Common.Notifications;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Helpers.Events;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations
{
    public interface IBillingCalculationService : IProcess
    {
        #region EVENTS
        /// <summary>
        /// The new modifier hides the same-named event inherited from IProcess; code compiled
        /// against an IProcess reference binds to the inherited declaration instead.
        /// </summary>
        new event OnProcessDocumentsHandle OnProcessDoc;
        new event OnProcessDocumentsHandle OnStartProcessDoc;
        new event OnProcessDocumentsHandle OnEndProcessDoc;
        #endregion

        #region PROPERTIES
        IReadOnlyCollection<Notification> NotificationsCtx { get; }
        bool HasCtxNotifications { get; }
        #endregion

        #region FUNCTIONS
        List<BillingCalculation> GetValidBillCalcsToAllow(List<BillingCalculation> billCalcs);
        /// <summary>
        /// Takes and returns the same list type as the function above; callers should use the
        /// returned list instead of assuming the argument was changed.
        /// </summary>
        List<BillingCalculation> GetValidBillCalcsToAllowAndValid(List<BillingCalculation> billCalcs);
        #endregion

        #region METHODS
        void SetShouldWaitingAllowSalesOrder(List<BillingCalculation> billCalcsByContract);
        /// <summary>
        /// The only allow method taking BillingCalcParams; AllowBilling and AllowBillGoup below
        /// take a ServiceBilling instead, alongside the same list and filters.
        /// </summary>
        void AllowBillingGroupOrSimple(List<BillingCalculation> billCalculations, BillingCalcParams billCalcParams, GuaranteedFilters filters);
        void AllowBilling(List<BillingCalculation> billCalculations, ServiceBilling servBilling, GuaranteedFilters filters);
        void AllowBillGoup(List<BillingCalculation> billCalculations, ServiceBilling servBilling, GuaranteedFilters filters);
        #endregion
    }
}
