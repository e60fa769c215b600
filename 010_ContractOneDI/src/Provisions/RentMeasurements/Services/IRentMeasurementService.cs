/*
 * Declares creating a RentMeasurement from a measurement and its rent distributions, marking one
 * allowed, setting beneficiaries provisioned from an order, and cancelling invoices and orders.
 */
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Measurements;
using ContractOne.DI.Provisions.RentDistributions;
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.RentMeasurements.Services
{
    public interface IRentMeasurementService
    {

        RentMeasurement CreateRentMeasurement(Measurement measurement, List<RentDistribution> rentDistributions);

        void SetRentMeasurementAllowed(RentMeasurement rentMeasurement);

        void SetBeneficiariesProvisioneds(RentMeasurementOrder rentMsrOrder);

        /// <summary>
        /// Same signature as the cancel method on IRentMeasurementInvoiceService.
        /// </summary>
        void CancelRentMeasurementInvoice(RentMeasurementInvoice rentMsrInvoice);

        void CancelRentMeasurementOrder(RentMeasurementOrder rentMsrOrder);
    }
}
