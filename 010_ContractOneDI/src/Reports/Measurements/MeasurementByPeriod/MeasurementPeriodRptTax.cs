/*
 * Holds one tax row of the period report. Its accumulated amount can only be written by
 * SetAccumulatedValue.
 */
using ContractOne.DI.Reports.Interfaces;

namespace ContractOne.DI.Reports.Measurements.MeasurementByPeriod
{
    public class MeasurementPeriodRptTax : IReportModel
    {
        public string Description { get; set; }
        public decimal PreviousValue { get; set; }
        public decimal PeriodValue { get; set; }
        public decimal AccumulatedValue { get; private set; }

        /// <summary>
        /// Call this after both values are set; for example, previous 30 and period 12 give 42.
        /// </summary>
        internal void SetAccumulatedValue()
        {
            AccumulatedValue = PreviousValue + PeriodValue;
        }
        
    }
}
