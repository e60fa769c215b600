/*
 * Service-level lookup of a measurement's down payments by the measurement id.
 */
namespace ContractOne.Domain.Measurements.MeasurementDownPayments;

public interface IMeasurementDownPaymentService
{
    List<MeasurementDownPayment> GetMeasurementDownPaymentsByMeasurementId(int measurementId);
}
