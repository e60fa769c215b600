/*
 * Builds the two total rows of the measurement period report by summing the per-period rows column
 * by column. The first row totals the base values and the second totals the readjustment values.
 */
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Reports.Measurements.MeasurementByPeriod
{
    public class MeasurementPeriodRptSummaryLineService
    {
        /// <summary>
        /// Always returns exactly two lines, value first and readjustment second. An empty input
        /// yields two lines of zeros, and a null input throws from Sum.
        /// </summary>
        public IList<MeasurementPeriodRptSummaryLine> GetPeriodRptLines(IList<MeasurementPeriodRpt> periodsRpt)
        {
            var result = new List<MeasurementPeriodRptSummaryLine>();

            var valuePi = new MeasurementPeriodRptSummaryLine();
            valuePi.Description = "Valor PI";
            // Each column is summed on its own, so ValuePrevious of 10 and 5 gives 15. The
            // accumulated value is taken from the source rows, not recomputed.
            valuePi.PreviousValue = periodsRpt.Sum(c => c.ValuePrevious);
            valuePi.PeriodValue = periodsRpt.Sum(c => c.ValuePeriod);
            valuePi.AccumulatedValue = periodsRpt.Sum(c => c.ValueAccumulated);

            result.Add(valuePi);

            var reajustment = new MeasurementPeriodRptSummaryLine();
            reajustment.Description = "Valor R";
            reajustment.PreviousValue =  periodsRpt.Sum(c => c.ReadjustmentPrevious);
            reajustment.PeriodValue =  periodsRpt.Sum(c => c.ReadjustmentPeriod);
            reajustment.AccumulatedValue =  periodsRpt.Sum(c => c.ReadjustmentAccumulated);

            result.Add(reajustment);

            return result;
        }
    }
}
