/*
 * Lists the down payments of one measurement by its id.
 */
namespace ContractOne.Domain.Measurements.MeasurementDownPayments
{
    public interface IMeasurementDownPaymentRepository
    {
        List<MeasurementDownPayment> GetByMeasurementId(int measurementId);
    }
}
