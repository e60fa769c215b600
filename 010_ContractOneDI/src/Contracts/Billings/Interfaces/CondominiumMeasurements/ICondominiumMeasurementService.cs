/*
 * Creates a CondominiumMeasurement from a Measurement and advances or cancels its state. The two
 * cancel methods match the signatures of the invoice and order services.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements
{
    public interface ICondominiumMeasurementService
    {
        #region METHODS
        CondominiumMeasurement CreateCondominiumMeasurement(Measurement measurement);
        void SetCondMeasurementAllowed(CondominiumMeasurement condMeasurement);
        /// <summary>
        /// Takes a measurement order, so owners are set as provisioned per order rather than per
        /// measurement.
        /// </summary>
        void SetOwnersProvisioneds(CondominiumMeasurementOrder msrOrder);
        void CancelMeasurementInvoice(CondominiumMeasurementInvoice msrInvoice, bool cancelOnDocDate);
        void CancelMeasurementOrder(CondominiumMeasurementOrder msrOrder);
        #endregion
    }
}
