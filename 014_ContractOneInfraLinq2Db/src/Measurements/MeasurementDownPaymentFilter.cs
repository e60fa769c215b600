/*
 * Builds an expression tree matching down payments whose MeasurId equals the given id, so a LINQ
 * provider can turn it into a query condition.
 */
using System.Linq.Expressions;
using ContractOne.Domain.Measurements.MeasurementDownPayments;

namespace ContractOne.Infra.Linq2Db.Measurements;

public class MeasurementDownPaymentFilter
{
    // Filtra adiantamentos pelo ID da medição
    public static Expression<Func<MeasurementDownPayment, bool>> GetByMeasurementId(int measurementId)
    {
        return c => c.MeasurId == measurementId;
    }
}
