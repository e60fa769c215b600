/*
 * Creates an additive from a price guarantee, given a measurement and a measurement status.
 */
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Contracts.Additivies
{
    public interface IContractAdditivePriceGuarantee
    {
        void AddAdditiveFromPriceGuarantee(Measurement measurement, MeasurementStatusEnum msrStatus);
    }
}
