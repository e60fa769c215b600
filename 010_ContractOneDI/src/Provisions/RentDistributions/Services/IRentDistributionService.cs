/*
 * Declares the contract for rent distribution provisioning. It covers allowing provisions from
 * billing calculations or partial rent measurements, provisioning rent measurement view models,
 * and cancelling their orders and invoices. It exposes progress events and notification reads but,
 * unlike the other rent services, declares no ClearAllNotifications.
 */
using ContractOne.Common.Notifications;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels;
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.RentDistributions.Services
{
    public interface IRentDistributionService
    {
        event OnProcessDocumentsHandle OnProcessDoc;
        event OnProcessDocumentsHandle OnStartProcessDoc;
        event OnProcessDocumentsHandle OnEndProcessDoc;

        IReadOnlyCollection<Notification> NotificationsCtx { get; }
        bool HasCtxNotifications { get; }

        void AllowProvision(List<BillingCalculation> billCalculations, List<RentDistribution> rentDistributions, GuaranteedFilters filters, BillingCalcParams billCalcParams, BillingFilters billingFilters);

        /// <summary>
        /// Takes the same distributions, GuaranteedFilters and BillingCalcParams as AllowProvision,
        /// but no BillingFilters.
        /// </summary>
        void AllowProvisionPartial(List<RentMeasurementPartial> rentMsrPartials, List<RentDistribution> rentDistributions, GuaranteedFilters filters, BillingCalcParams billCalcParams);

        void Provision(List<RentMeasurementViewModel> rentMsrViewModels, BillingCalcParams billCalcParams);

        void CancelRentMeasurementOrders(List<RentMeasurementViewModel> viewModels);

        void CancelRentMeasurementInvoices(List<RentMeasurementViewModel> viewModels);
    }
}
