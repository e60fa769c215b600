/*
 * Defines beneficiary status values for a rent measurement; Allowed is 1 here but 2 in
 * RentMeasurementStatusEnum, so numeric casts between them mismatch.
 */
using ContractOne.DI.Provisions.RentDistributions;

namespace ContractOne.DI.Provisions.RentMeasurements
{
    public enum RentMeasurementBeneficiaryStatusEnum
    {
        None,
        Allowed,
        Provisioned,
        WaitingRelease
    }
}
