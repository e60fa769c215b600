/*
 * Declares saving a rent-measurement order and cancelling one. Saving takes a beneficiary, a
 * contract, a measurement, a rent-measurement id, billing parameters and a DimensionService the
 * caller supplies, and returns an int.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;

namespace ContractOne.DI.Provisions.RentMeasurements.Services
{
    public interface IRentMeasurementOrderService
    {
        int SaveRentMeasurementOrder(RentMeasurementBeneficiary beneficiary, Contract contract, Measurement measurement, int rentMsrId, BillingCalcParams billCalcParams, DimensionService dimensionService);

        void CancelRentMeasurementOrder(RentMeasurementOrder rentMsrOrder);
    }
}
