/*
 * Holds one labeled total row of a measurement period report, with previous, period and
 * accumulated amounts as decimals.
 */
using ContractOne.DI.Measurements;
using ContractOne.DI.Reports.Interfaces;

namespace ContractOne.DI.Reports.Measurements.MeasurementByPeriod
{
    public class MeasurementPeriodRptSummaryLine : IReportModel
    {
        public string Description { get; set; }
        public decimal PreviousValue { get; set; }
        public decimal PeriodValue { get; set; }
        public decimal AccumulatedValue { get; set; }
    }
}
