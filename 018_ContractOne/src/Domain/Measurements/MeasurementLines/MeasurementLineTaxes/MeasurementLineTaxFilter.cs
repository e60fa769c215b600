/*
 * Builds an expression tree that matches the taxes of one measurement line, so a LINQ provider can
 * translate the predicate into its query.
 */
using System.Linq.Expressions;

namespace ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;

public class MeasurementLineTaxFilter
{
    public static Expression<Func<MeasurementLineTax, bool>> GetbyMeasurementLineId(int measurementLineId)
    {
        return m => m.MeasurementLineId == measurementLineId;
    }
}
