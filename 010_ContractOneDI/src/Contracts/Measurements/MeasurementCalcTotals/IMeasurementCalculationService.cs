/*
 * Lists the measurement calculations of one contract.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Measurements.MeasurementCalcTotals
{
    public interface IMeasurementCalculationService
    {
        List<MeasurementCalculation> GetMeasurementCalculations(int contractId);
    }
}
