/*
 * Source of a measurement line; ContractLine is 0, so an unset value reads as ContractLine.
 */
using ContractOne.DI.Contracts.Measurements;

namespace ContractOne.DI.Contracts.Measurements
{
    public enum MeasurementLineSourceEnum
    {
        ContractLine = 0,

        MeasurementLineLinked = 1,
    }
}
